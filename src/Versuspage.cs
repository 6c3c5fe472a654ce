using UnityEngine;

/// <summary>
/// The versus screen before a multiplayer or tournament match.
/// </summary>
public class Versuspage : MonoBehaviour {

	public static Versuspage mee;
	public static bool Showupgradenow;
	// 1-based.
	public int _Multiplayerlevel = 1;

	void Awake () {
		mee = this;
	}

	/// <summary>
	/// Choose a robot before the chosen level: the menu opens the shop, whose Select loads the fight.
	/// </summary>
	public void Upgradeclick()
	{
		Showupgradenow = true;
		if(AsyncLoading.mee)
		{
			AsyncLoading.mee.setNLoadLevel (Scenenames.Menupage, 1.15f);
		}
	}
}
