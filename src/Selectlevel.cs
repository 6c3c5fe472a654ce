using UnityEngine;
using UnityEngine.UI;
using System.Xml;

/// <summary>
/// The level chosen on the level selection screen, and its values from the level data
/// (Resources/Levelsdata: one Level element a level, with its number and theme).
/// </summary>
public class Selectlevel : MonoBehaviour {

	public static int Themenumber;
	public static int Selectedlevelbyuser;
	public static bool Istournamentmatch;
	public static XmlDocument xmlDoc;

	public Text Selectedleveltext;

	/// <summary>
	/// Reads the selected level's values. loadMissionData must have read the level data first.
	/// </summary>
	public static void Getdatavalues()
	{
		XmlElement level = (XmlElement)xmlDoc.SelectSingleNode ("/Levels/Level[@number='" + Selectedlevelbyuser + "']");
		Themenumber = int.Parse (level.GetAttribute ("theme"));
	}

	/// <summary>
	/// Chooses the newest unlocked level, reads its data and shows it as selected.
	/// </summary>
	void Selectedlevel()
	{
		Selectedlevelbyuser = Levelshandler.Totalunlocked;
		Getdatavalues ();
		Selectedleveltext.text = "Level " + Selectedlevelbyuser;
	}

	/// <summary>
	/// The Play button: loads the chosen level's theme, whose scene names are 1-based.
	/// </summary>
	public void Playclick()
	{
		Levelshandler.Obj._Loadingset.SetActive (true);
		if(AsyncLoading.mee)
		{
			AsyncLoading.mee.setNLoadLevel ("Theme" + (Themenumber + 1), 1.15f);
		}
	}
}
