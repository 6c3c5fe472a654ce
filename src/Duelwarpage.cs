using UnityEngine;

/// <summary>
/// The duel war page.
/// </summary>
public class Duelwarpage : MonoBehaviour {

	public static Duelwarpage Obj;

	void Awake () {
		Obj = this;
		// Hidden until it is opened.
		gameObject.SetActive (false);
	}

	public void Openpage()
	{
		gameObject.SetActive (true);
		if(Menusoundmanager.obj)
		{
			Menusoundmanager.obj.Pagepopupsound();
		}
	}
}
