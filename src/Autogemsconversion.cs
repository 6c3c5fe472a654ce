using UnityEngine;

/// <summary>
/// The popup that tells diamonds were turned into gold; the menu shows it when it converts.
/// </summary>
public class Autogemsconversion : MonoBehaviour {

	public static Autogemsconversion Obj;

	void Awake () {
		Obj = this;
		gameObject.SetActive (false);
	}
}
