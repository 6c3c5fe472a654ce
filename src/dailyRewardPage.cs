using UnityEngine;

/// <summary>
/// The daily reward page.
/// </summary>
public class dailyRewardPage : MonoBehaviour {

	public static dailyRewardPage mee;

	void Awake () {
		mee = this;
		// Hidden until it is opened.
		gameObject.SetActive (false);
	}

	public void openPage()
	{
		gameObject.SetActive (true);
		if(Menusoundmanager.obj)
		{
			Menusoundmanager.obj.Pagepopupsound();
		}
	}
}
