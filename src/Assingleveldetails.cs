using UnityEngine;

/// <summary>
/// A page of levels that slides out and in. Direction 0 is to the left, 1 to the right.
/// </summary>
public class Assingleveldetails : MonoBehaviour {

	public void Hidenow(int Direction)
	{
		iTween.MoveTo (gameObject, iTween.Hash ("x", Direction == 0 ? -1000 : 1000, "time", 0.25f, "islocal", true, "easetype", "Linear"));
		Invoke ("Disablenow", 0.3f);
	}

	public void Shownow(int Direction)
	{
		CancelInvoke ("Disablenow");
		gameObject.SetActive (true);
		Vector3 pos = transform.localPosition;
		pos.x = Direction == 0 ? -1000 : 1000;
		transform.localPosition = pos;
		iTween.MoveTo (gameObject, iTween.Hash ("x", 0, "time", 0.25f, "islocal", true, "easetype", "Linear"));
	}

	void Disablenow()
	{
		gameObject.SetActive (false);
	}
}
