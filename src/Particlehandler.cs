using UnityEngine;

/// <summary>
/// A fighter's sounds and effects. Sounds are Soundclips by number; special hits play on their own
/// source. Nothing plays once Dontplaysounds is set.
/// </summary>
public class Particlehandler : MonoBehaviour {

	public Fightsoundmanager _soundmg;
	public AudioSource Soundsource;
	public AudioSource Specialsource;
	public AudioSource Movesource;
	public AudioClip[] Soundclips;
	public GameObject Effectobj;
	public bool Dontplaysounds;

	public void Playsound(int Soundnumber, bool Isspecialhit)
	{
		if(Dontplaysounds || Menusoundmanager.Issoundmute)
			return;
		AudioSource source = Isspecialhit ? Specialsource : Soundsource;
		source.clip = Soundclips [Soundnumber];
		source.Play ();
	}

	public void Stopmovesoundnow()
	{
		Movesource.Stop ();
	}

	void Disableaudio()
	{
		Dontplaysounds = true;
		Soundsource.Stop ();
		Specialsource.Stop ();
		Movesource.Stop ();
	}

	public void Showeffectnow()
	{
		Effectobj.SetActive (true);
	}
}
