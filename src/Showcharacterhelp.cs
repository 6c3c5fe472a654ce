using UnityEngine;

/// <summary>
/// The first-run character help: one step shown at a time, counted by Helpcount from 1. After the
/// last step the help is saved as shown and hides.
/// </summary>
public class Showcharacterhelp : MonoBehaviour {

	public static Showcharacterhelp Obj;
	public int Helpcount;
	public GameObject[] Helpsteps;
	// The shop buttons that the help points at.
	public GameObject[] Upgradebtns;

	void Awake () {
		Obj = this;
	}

	void Start () {
		if(PlayerPrefs.GetString (storeManager.Showcharhelp) == "true")
		{
			gameObject.SetActive (false);
			return;
		}
		Helpcount = 1;
		Showstep ();
	}

	public void Checkhelp()
	{
		Helpcount++;
		if(Helpcount > Helpsteps.Length)
		{
			PlayerPrefs.SetString (storeManager.Showcharhelp, "true");
			gameObject.SetActive (false);
			return;
		}
		Showstep ();
	}

	public void Checkallupgradebtns()
	{
		for(int i = 0; i < Upgradebtns.Length; i++)
		{
			Upgradebtns [i].SetActive (true);
		}
	}

	void Showstep()
	{
		for(int i = 0; i < Helpsteps.Length; i++)
		{
			Helpsteps [i].SetActive (i == Helpcount - 1);
		}
	}
}
