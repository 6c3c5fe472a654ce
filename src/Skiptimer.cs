using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Counts down a bought robot's wait (TimerinMins, from when it is shown); at the end, or when the
/// wait is paid off, the robot is ready.
/// </summary>
public class Skiptimer : MonoBehaviour {

	public int Assignvalue;
	public float TimerinMins;
	public Text Timertext;
	float Secondsleft;

	void OnEnable () {
		Secondsleft = TimerinMins * 60;
	}

	void Update () {
		Secondsleft -= Time.deltaTime;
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
