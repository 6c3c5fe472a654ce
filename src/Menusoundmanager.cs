using UnityEngine;

/// <summary>
/// The menus' music and sounds. Music and ambience play on their own sources, which the music
/// setting mutes; button and page sounds are not played while sounds are muted.
/// </summary>
public class Menusoundmanager : MonoBehaviour {

	public static Menusoundmanager obj;
	public static bool Ismusicmute;
	public static bool Issoundmute;

	public AudioSource Musicsource;
	public AudioSource Ambiencesource;
	public AudioSource Soundsource;

	public AudioClip Menubgclip;
	public AudioClip Levelselectionclip;
	public AudioClip Ambienceclip;
	public AudioClip Buttonclip;
	public AudioClip Buttonsupclip;
	public AudioClip Pagepopupclip;

	void Awake () {
		obj = this;
	}

	public void Playbgsound()
	{
		Playmusic (Musicsource, Menubgclip);
	}

	public void Startlevelselectionsound()
	{
		Playmusic (Musicsource, Levelselectionclip);
	}

	public void Playerambiencesound()
	{
		Playmusic (Ambiencesource, Ambienceclip);
	}

	public void Stopmenusound()
	{
		Musicsource.Stop ();
		Ambiencesource.Stop ();
	}

	public void Buttonsoundplay()
	{
		Playsound (Buttonclip);
	}

	public void Buttonsupanimsound()
	{
		Playsound (Buttonsupclip);
	}

	public void Pagepopupsound()
	{
		Playsound (Pagepopupclip);
	}

	public void Checkmutemusic()
	{
		Musicsource.mute = Ismusicmute;
		Ambiencesource.mute = Ismusicmute;
	}

	public void Checkmutesound()
	{
		Soundsource.mute = Issoundmute;
	}

	void Playmusic(AudioSource source, AudioClip clip)
	{
		source.clip = clip;
		source.loop = true;
		source.Play ();
	}

	void Playsound(AudioClip clip)
	{
		if(Issoundmute)
			return;
		Soundsource.clip = clip;
		Soundsource.Play ();
	}
}
