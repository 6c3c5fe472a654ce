using UnityEngine;

/// <summary>
/// The menu camera: it moves to the robot shop's view and back to where it started.
/// </summary>
[RequireComponent(typeof(Camera))]
public class Menucam : MonoBehaviour {

	public Vector3 Upgradeposition;
	Vector3 Startposition;

	void Awake () {
		Startposition = transform.localPosition;
	}

	public void Resetposition()
	{
		iTween.MoveTo (gameObject, iTween.Hash ("position", Startposition, "time", 0.5f, "islocal", true, "easetype", "Linear"));
	}

	public void Setupgradeposition()
	{
		iTween.MoveTo (gameObject, iTween.Hash ("position", Upgradeposition, "time", 0.5f, "islocal", true, "easetype", "Linear"));
	}
}
