using UnityEngine;

/// <summary>
/// The championship (tournament choice) page.
/// </summary>
public class championshipPage : MonoBehaviour {

	public static championshipPage mee;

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
