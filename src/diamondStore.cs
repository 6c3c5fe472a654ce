using UnityEngine;

/// <summary>
/// The diamond store page.
/// </summary>
public class diamondStore : MonoBehaviour {

	public static diamondStore mee;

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
