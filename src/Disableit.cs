using UnityEngine;

/// <summary>
/// Switches its object off Destroytime seconds after it is switched on.
/// </summary>
public class Disableit : MonoBehaviour {

	public float Destroytime;

	void OnEnable () {
		CancelInvoke ("Disablenow");
		Invoke ("Disablenow", Destroytime);
	}

	void Disablenow()
	{
		gameObject.SetActive (false);
	}
}
