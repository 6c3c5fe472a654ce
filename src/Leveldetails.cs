using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One level's button on the level selection screen: its number, lock and stars.
/// </summary>
public class Leveldetails : MonoBehaviour {

	public int CurrentLevelnumber;
	public Text Levelnumbertext;
	public GameObject Lockobj;
	public GameObject[] Stars;

	/// <summary>
	/// Locked, with no stars.
	/// </summary>
	public void Resetdetails()
	{
		Levelnumbertext.text = "" + CurrentLevelnumber;
		Lockobj.SetActive (true);
		Showstars (0);
	}

	/// <summary>
	/// Open, with the stars saved for the level.
	/// </summary>
	public void Checkleveldetails()
	{
		Lockobj.SetActive (false);
		Showstars (gameSelection.Getlevelstarsvalue (CurrentLevelnumber));
	}

	void Showstars(int count)
	{
		for(int i = 0; i < Stars.Length; i++)
		{
			Stars [i].SetActive (i < count);
		}
	}
}
