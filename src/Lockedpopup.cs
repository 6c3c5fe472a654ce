using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Tells which mode is still locked and what opens it.
/// </summary>
public class Lockedpopup : MonoBehaviour {

	public Text Lockedtext;
	// By mode: multiplayer, tournament, duel war.
	public string[] Lockedtexts = new string[]{"Unlock 4 levels to play Multiplayer", "Unlock 7 levels to play Tournament", "Unlock 10 levels to play Duel war"};

	public void Showtextnow(int Modeindex)
	{
		Lockedtext.text = Lockedtexts [Modeindex];
	}
}
