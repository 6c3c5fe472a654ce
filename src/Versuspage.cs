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
}
