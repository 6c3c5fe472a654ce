using UnityEngine;

/// <summary>
/// The game's first scene: writes the first-run defaults, reads the level data and loads the menu.
/// </summary>
public class titleScreen : MonoBehaviour {

	public static bool Isfromtitlescreen;
	public float Loaddelay = 2f;

	void Start () {
		gameSelection.Initializedata ();
		StartCoroutine (gameSelection.loadMissionData ());
		Isfromtitlescreen = true;
		AsyncLoading.mee.setNLoadLevel (Scenenames.Menupage, Loaddelay);
	}
}
