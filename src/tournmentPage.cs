using UnityEngine;

/// <summary>
/// The page of the tournament under way.
/// </summary>
public class tournmentPage : MonoBehaviour {

	public static tournmentPage mee;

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
