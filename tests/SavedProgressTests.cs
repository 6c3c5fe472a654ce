/*
 * Checks the saved progress that gameSelection.Initializedata writes on a first run: one character
 * per level for stars, and one per robot for ownership and wait state. It also checks that a later
 * run keeps saved values, and that level data is read from the level resource.
 */
using UnityEngine;
using Xunit;

public class SavedProgressTests : Game
{
	[Fact]
	public void FirstRunWritesDefaultsAndALaterRunKeepsProgress()
	{
		// The defaults are: robots 0 and 5 owned, robots 0 to 6 not waiting, and music status
		// "False".
		Assert.Equal (new string ('0', Levelshandler.Totalnooflevels), PlayerPrefs.GetString (Levelshandler.Levelstarcontainer));
		Assert.Equal ("1000010000" + new string ('0', 35), PlayerPrefs.GetString (Levelshandler.Charactesunlocked));
		Assert.Equal ("1111111" + new string ('0', 38), PlayerPrefs.GetString (Levelshandler.Characterwaitstatus));
		Assert.Equal (1, PlayerPrefs.GetInt (Levelshandler.Levelsunlocked));
		Assert.Equal ("False", PlayerPrefs.GetString (storeManager.Musicstatus));
		Assert.Equal (1, PlayerPrefs.GetInt (storeManager.ThirdtournamentMatchnumber));

		// A second Initializedata keeps the values already saved.
		PlayerPrefs.SetInt (Levelshandler.Levelsunlocked, 12);
		PlayerPrefs.SetString (storeManager.Musicstatus, "True");
		gameSelection.Setlevelstarvalue (3, 2);
		gameSelection.Initializedata ();
		Assert.Equal (12, PlayerPrefs.GetInt (Levelshandler.Levelsunlocked));
		Assert.Equal ("True", PlayerPrefs.GetString (storeManager.Musicstatus));
		Assert.Equal (2, gameSelection.Getlevelstarsvalue (3));
	}

	[Fact]
	public void LevelStarsAreStoredReadBackAndAddedToTheTotal()
	{
		// Stars are stored per level number and added up, so 3 plus 2 gives a total of 5.
		gameSelection.Setlevelstarvalue (1, 3);
		gameSelection.Setlevelstarvalue (100, 2);
		Assert.Equal (3, gameSelection.Getlevelstarsvalue (1));
		Assert.Equal (0, gameSelection.Getlevelstarsvalue (2));
		Assert.Equal (2, gameSelection.Getlevelstarsvalue (100));
		Assert.Equal (5, PlayerPrefs.GetInt (storeManager.Totalstarscollected));
	}

	[Fact]
	public void LevelDataIsReadFromTheShippedResource()
	{
		// Level 1 uses theme 0 and level 14 uses theme 4. The resource holds one Level node per
		// level.
		Selectlevel.Selectedlevelbyuser = 1;
		Selectlevel.Getdatavalues ();
		Assert.Equal (0, Selectlevel.Themenumber);
		Selectlevel.Selectedlevelbyuser = 14;
		Selectlevel.Getdatavalues ();
		Assert.Equal (4, Selectlevel.Themenumber);
		Assert.Equal (Levelshandler.Totalnooflevels, Selectlevel.xmlDoc.SelectNodes ("/Levels/Level").Count);
	}
}
