using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A short message shown for a given number of seconds.
/// </summary>
public class Toast : MonoBehaviour {

	public static Toast Instance;
	public GameObject Toastobj;
	public Text Toasttext;

	void Awake () {
		Instance = this;
	}

	public void showToastMessage(string Message, int Seconds)
	{
		Toasttext.text = Message;
		Toastobj.SetActive (true);
		CancelInvoke ("Hidetoast");
		Invoke ("Hidetoast", Seconds);
	}

	void Hidetoast()
	{
		Toastobj.SetActive (false);
	}
}
