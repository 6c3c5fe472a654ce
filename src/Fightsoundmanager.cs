using UnityEngine;

/// <summary>
/// The fight's background music, muted with the music setting.
/// </summary>
public class Fightsoundmanager : MonoBehaviour {

	public AudioSource Bgsource;
	public AudioClip Characterbgclip;

	public void Playcharacterbgsound()
	{
		Bgsource.clip = Characterbgclip;
		Bgsource.loop = true;
		Bgsource.mute = Menusoundmanager.Ismusicmute;
		Bgsource.Play ();
	}
}
