using UnityEngine;

/// <summary>
/// Opens the game services' achievements and leaderboard screens.
/// </summary>
public class AdsManager : MonoBehaviour {

	public static AdsManager mee;

	void Awake () {
		mee = this;
	}

	public void ShowAchievements()
	{
		GameServices.ShowAchievementsUI ();
	}

	public void ShowLeaderBoard()
	{
		GameServices.ShowLeaderboardUI ();
	}
}
