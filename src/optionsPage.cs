using UnityEngine;

/// <summary>
/// The options page.
/// </summary>
public class optionsPage : MonoBehaviour {

	public static optionsPage mee;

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
