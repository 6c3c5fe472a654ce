using UnityEngine;

/// <summary>
/// The tournament under way: Tournamentindex picks its saved match number (1-based), which is the
/// theme of its next match.
/// </summary>
public class Checktournament : MonoBehaviour {

	public static Checktournament Obj;
	public int Tournamentindex;
	string[] Matchnumberkeys = new string[]{storeManager.FirsttournamentMatchnumber, storeManager.SecondtournamentMatchnumber, storeManager.ThirdtournamentMatchnumber, storeManager.FourthtournamentMatchnumber, storeManager.FifthtournamentMatchnumber};

	void Awake () {
		Obj = this;
	}

	public void Gotoupgradepagefromupgrade()
	{
		if(AsyncLoading.mee)
		{
			AsyncLoading.mee.setNLoadLevel ("Theme" + PlayerPrefs.GetInt (Matchnumberkeys [Tournamentindex]), 1.15f);
		}
	}
}
