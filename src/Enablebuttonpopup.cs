using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The popup that announces an unlocked mode; its callers fill it.
/// </summary>
public class Enablebuttonpopup : MonoBehaviour {

	public GameObject _Tournamentset;
	public GameObject _Multiplyerset;
	public GameObject _Duelwarset;
	public Text _Popuptext;
	public Text _Buttontext;
	public Text _Unlockedbuttontypetext;
}
