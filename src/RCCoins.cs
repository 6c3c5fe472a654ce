using UnityEngine;
using System;

/// <summary>
/// Daily coins: due once a day, worked out from the date of the last collection, which is saved.
/// </summary>
public static class RCCoins
{
	public static string Lastcollecteddate = "Dailycoinscollecteddate";
	public static int Dailycoins = 500;

	public static int CheckDailyCoins()
	{
		if(PlayerPrefs.GetString(Lastcollecteddate) == Today())
		{
			return 0;
		}
		return Dailycoins;
	}

	public static void Collectcoins()
	{
		storeManager.AddGold(CheckDailyCoins(), true);
		PlayerPrefs.SetString(Lastcollecteddate, Today());
	}

	static string Today()
	{
		return DateTime.Today.ToString("yyyy-MM-dd");
	}
}
