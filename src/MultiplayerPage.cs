using UnityEngine;

/// <summary>
/// The multiplayer page.
/// </summary>
public class MultiplayerPage : MonoBehaviour {

	public static MultiplayerPage mee;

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
