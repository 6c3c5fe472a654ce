using UnityEngine;
using UnityEngine.UI;
using System;

/// <summary>
/// Counts down a bought robot's wait (TimerinMins, from when it is first shown, the purchase); the
/// end time is saved for each robot, so the wait runs on while the robot is not shown. At the end,
/// or when the wait is paid off, the robot is ready.
/// </summary>
public class Skiptimer : MonoBehaviour {

	public static string Waitendtime = "Waitendtime";
	public int Assignvalue;
	public float TimerinMins;
	public Text Timertext;
	DateTime Endtime;

	void OnEnable () {
		if(!PlayerPrefs.HasKey (Waitendtime + Assignvalue))
		{
			PlayerPrefs.SetString (Waitendtime + Assignvalue, DateTime.Now.AddMinutes (TimerinMins).Ticks.ToString ());
		}
		Endtime = new DateTime (long.Parse (PlayerPrefs.GetString (Waitendtime + Assignvalue)));
	}

	void Update () {
		double Secondsleft = (Endtime - DateTime.Now).TotalSeconds;
		if(Secondsleft <= 0)
		{
			CheckUnlockNow ();
			return;
		}
		Timertext.text = string.Format ("{0:00}:{1:00}", (int)Secondsleft / 60, (int)Secondsleft % 60);
	}

	/// <summary>
	/// Ends the wait: the robot's wait flag is set and the shop shows it again.
	/// </summary>
	public void CheckUnlockNow()
	{
		UpgradePage.SetCharacterWaitStatus (Assignvalue);
		gameObject.SetActive (false);
		UpgradePage.Instance.Checkcharacterstatus (Assignvalue);
	}
}
