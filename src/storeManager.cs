/*
 * Keeps the player's progress in PlayerPrefs. Each string field is the key under which one value
 * is saved, and the methods change the gold and diamond totals, the robot unlock flags and the
 * count of open levels. Gold, diamonds and the unlock flags are read back from PlayerPrefs,
 * changed and written again under the same key, so nothing is held in memory between calls. The
 * unlock string and the level count use keys held by Levelshandler.
 */
using UnityEngine;

/// <summary>
/// Saved progress: the PlayerPrefs keys, and the gold, diamonds and unlocks kept under them.
/// </summary>
public static class storeManager
{
	public static bool isMultiPlayer;

	/// <summary>
	/// Each key is its own name, so changing one of these strings leaves anything saved under the
	/// old text unread.
	/// </summary>
	public static string TOTALGOLD = "TOTALGOLD";
	public static string TOTALDIAMONDS = "TOTALDIAMONDS";
	public static string UserName = "UserName";
	public static string countryIndex = "countryIndex";
	public static string Showcharhelp = "Showcharhelp";
	public static string Showtutorial = "Showtutorial";
	public static string IsPreRegistrationPopupshown = "IsPreRegistrationPopupshown";
	public static string IsRewardVideoWatched = "IsRewardVideoWatched";
	public static string Isgooglesigned = "Isgooglesigned";
	public static string Multiplayerbuttonstatus = "Multiplayerbuttonstatus";
	public static string Tournamentbuttonstatus = "Tournamentbuttonstatus";
	public static string Duelwarbuttonstatus = "Duelwarbuttonstatus";
	public static string Selectedcharacterbyuser = "Selectedcharacterbyuser";
	public static string Totalxpvalue = "Totalxpvalue";
	public static string Totalstarscollected = "Totalstarscollected";
	public static string Musicstatus = "Musicstatus";
	public static string Soundsstatus = "Soundsstatus";
	public static string Earliergoldvalue = "Earliergoldvalue";
	public static string Israted = "Israted";
	public static string Isdiscountpurchased = "Isdiscountpurchased";
	public static string Isdiscountpurchasedminipack = "Isdiscountpurchasedminipack";
	public static string IsVippackpurchased = "IsVippackpurchased";
	public static string IsGallerypackpurchased = "IsGallerypackpurchased";
	public static string Totalmultiplayermatchedplayed = "Totalmultiplayermatchedplayed";
	public static string Totalmultiplayermatchewon = "Totalmultiplayermatchewon";
	public static string Totaltournamentmatchedplayed = "Totaltournamentmatchedplayed";
	public static string Totaltournamentmatcheswon = "Totaltournamentmatcheswon";
	public static string Totaltrophieswon = "Totaltrophieswon";
	public static string Firsttournamentstatus = "Firsttournamentstatus";
	public static string FirsttournamentMatchnumber = "FirsttournamentMatchnumber";
	public static string Firsttournamentwincount = "Firsttournamentwincount";
	public static string Secondtournamentstatus = "Secondtournamentstatus";
	public static string SecondtournamentMatchnumber = "SecondtournamentMatchnumber";
	public static string Secondtournamentwincount = "Secondtournamentwincount";
	public static string Thirdtournamentstatus = "Thirdtournamentstatus";
	public static string ThirdtournamentMatchnumber = "ThirdtournamentMatchnumber";
	public static string Thirdtournamentwincount = "Thirdtournamentwincount";
	public static string Fourthtournamentstatus = "Fourthtournamentstatus";
	public static string FourthtournamentMatchnumber = "FourthtournamentMatchnumber";
	public static string Fourthtournamentwincount = "Fourthtournamentwincount";
	public static string Fifthtournamentstatus = "Fifthtournamentstatus";
	public static string FifthtournamentMatchnumber = "FifthtournamentMatchnumber";
	public static string Fifthtournamentwincount = "Fifthtournamentwincount";

	/// <summary>
	/// A key that was never written reads as 0, so a new player has no gold until something adds
	/// it.
	/// </summary>
	public static int getGold()
	{
		return PlayerPrefs.GetInt(TOTALGOLD);
	}

	public static int getDiamond()
	{
		return PlayerPrefs.GetInt(TOTALDIAMONDS);
	}

	/// <summary>
	/// Keepearliervalue saves the gold held before the addition under Earliergoldvalue.
	/// </summary>
	public static void AddGold(int value, bool Keepearliervalue)
	{
		// The old total is saved before it changes, so Earliergoldvalue holds the amount from
		// before this call: with 100 gold, adding 50 stores 100 there and 150 in TOTALGOLD.
		if(Keepearliervalue)
		{
			PlayerPrefs.SetInt(Earliergoldvalue, getGold());
		}
		PlayerPrefs.SetInt(TOTALGOLD, getGold() + value);
	}

	public static void Deductgold(int value)
	{
		// The result is not held at zero: 50 gold minus 80 stores -30, and Deductdiamond below
		// works the same way.
		PlayerPrefs.SetInt(TOTALGOLD, getGold() - value);
	}

	public static void Deductdiamond(int value)
	{
		PlayerPrefs.SetInt(TOTALDIAMONDS, getDiamond() - value);
	}

	/// <summary>
	/// Marks the robot at index owned: its flag in the unlock string becomes '1'.
	/// </summary>
	public static void UnlockRoboChar(int index)
	{
		// A key that was never written gives an empty string, and index must lie within the
		// string's length or the write below throws.
		char[] flags = PlayerPrefs.GetString(Levelshandler.Charactesunlocked).ToCharArray();
		flags[index] = '1';
		// The whole string is stored back, so every other flag keeps its value.
		PlayerPrefs.SetString(Levelshandler.Charactesunlocked, new string(flags));
	}

	/// <summary>
	/// Opens the first count levels, kept within 1 and Totalnooflevels.
	/// </summary>
	public static void Unlockspecificlevels(int count)
	{
		// This replaces the saved count rather than adding to it: 0 becomes 1, a count above
		// Totalnooflevels becomes Totalnooflevels, and a count below the saved one lowers it.
		PlayerPrefs.SetInt(Levelshandler.Levelsunlocked, Mathf.Clamp(count, 1, Levelshandler.Totalnooflevels));
	}
}
