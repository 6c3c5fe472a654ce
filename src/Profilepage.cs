using UnityEngine;

/// <summary>
/// The player's profile page, shown and hidden by the menu.
/// </summary>
public class Profilepage : MonoBehaviour {

	public static Profilepage Obj;

	void Awake () {
		Obj = this;
		gameObject.SetActive (false);
	}
}
