using UnityEngine;

/// <summary>
/// The popup where a promo code is entered; a used code closes it.
/// </summary>
public class Promocodepopup : MonoBehaviour {

	public static Promocodepopup Obj;

	void Awake () {
		Obj = this;
	}

	public void Yesbtnclicked()
	{
		gameObject.SetActive (false);
	}
}
