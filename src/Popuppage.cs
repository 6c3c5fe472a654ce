using UnityEngine;

/// <summary>
/// A menu page: hidden when it wakes, shown with the page sound when it is opened.
/// </summary>
public class Popuppage : MonoBehaviour {

	protected virtual void Awake () {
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
