using UnityEngine;

/// <summary>
/// The computer opponent. While the auto AI is on it blocks some of the player's attacks
/// (Blockchance in 100, rolled once an attack, the block lasting that attack), attacks by itself
/// after a short wait while idle within reach (outside the tutorial, whose steps say when), and
/// when its hit controller switches it to attack, attacks once; after an attack it goes back to
/// idle. Its hits land through the Hitcontroller on its animated body.
/// </summary>
public class AIplayercontroller : MonoBehaviour {

	public enum Enemystatus
	{
		Idle,
		Attack,
		Reset,
		Dead
	}

	public static bool IsautoAIactive = true;

	public Playermovement _playermovement;
	public Leveltarget _leveltarget;
	public AIhitcontroller _AIhitcontroller;
	public Particlehandler _particlehandler;
	public Animator AIplayeranim;
	public GameObject _AIhand;
	public GameObject Introcam;
	public GameObject[] Hitparticle;

	public int AIplayerhealthvalue = 100;
	public int AIplayerindexvalue = 1;
	public float Falldownsetvalue = 90;
	public int Blockchance = 30;
	public Enemystatus Currentstate;
	public bool Isblocking;
	public bool IsAIready;
	public bool IsAIGotFatalPower;
	public bool IsfinishmatchAI;
	public bool Isintro;
	public bool Isspecialmove;
	bool Isblockrolled;
	float Attacktime;

	public void Startnow()
	{
		_leveltarget = Leveltarget.Obj;
		_playermovement = _leveltarget._playermovement;
		_AIhitcontroller._AIplayercontroller = this;
		_AIhitcontroller.Health = AIplayerhealthvalue;
		Currentstate = Enemystatus.Idle;
		IsautoAIactive = !storeManager.isMultiPlayer;
		for(int i = 0; i < Hitparticle.Length; i++)
		{
			Hitparticle [i].SetActive (false);
		}
	}

	void Update () {
		if(!IsautoAIactive || _leveltarget == null || _leveltarget.Isintro || _leveltarget.Isfinishmatch)
			return;
		bool Playerattacks = _playermovement.Playeranim.GetInteger ("Player_Heavyattackcount") != 0 || _playermovement.Playeranim.GetInteger ("Player_Lightattackcount") != 0;
		if(Isblockrolled && !Playerattacks)
		{
			// The player's attack is over, and so is its block.
			Isblockrolled = false;
			Isblocking = false;
			AIplayeranim.SetBool ("Block", false);
		}
		if(Currentstate == Enemystatus.Dead || _AIhitcontroller.Isready || _AIhitcontroller.Ishurt)
			return;
		if(Currentstate == Enemystatus.Attack && IsAIready)
		{
			IsAIready = false;
			Attackstyle ();
			return;
		}
		if(Playerattacks && !Isblockrolled)
		{
			Isblockrolled = true;
			if(Random.Range (0, 100) < Blockchance)
			{
				Isblocking = true;
				AIplayeranim.SetBool ("Block", true);
			}
		}
		bool Inreach = Vector3.Distance (AIplayeranim.transform.position, _playermovement.Playeranim.transform.position) <= _playermovement.Distancebetweenotherplayer;
		if(Currentstate != Enemystatus.Idle || !Inreach || _leveltarget._tutorial)
		{
			Attacktime = 0;
		}
		else if(Attacktime == 0)
		{
			Attacktime = Time.time + Random.Range (1f, 3f);
		}
		else if(Time.time >= Attacktime)
		{
			Attacktime = 0;
			Currentstate = Enemystatus.Attack;
			Attackstyle ();
		}
	}

	public void Resetallanims()
	{
		AIplayeranim.Rebind ();
	}

	public void Enablehitparticle()
	{
		for(int i = 0; i < Hitparticle.Length; i++)
		{
			Hitparticle [i].SetActive (true);
		}
	}

	/// <summary>
	/// One attack, picked at random; the opponent is back to idle when it ends.
	/// </summary>
	public void Attackstyle()
	{
		Isblocking = false;
		AIplayeranim.SetBool ("Block", false);
		AIplayeranim.SetInteger ("Attackindex", Random.Range (1, 4));
		AIplayeranim.SetTrigger ("Attack");
		CancelInvoke ("Endattack");
		Invoke ("Endattack", AIplayeranim.GetCurrentAnimatorStateInfo (0).length);
	}

	void Endattack()
	{
		if(Currentstate == Enemystatus.Attack)
		{
			Currentstate = Enemystatus.Idle;
		}
	}

	void Shakecam()
	{
		_playermovement.Shakecam ();
	}

	/// <summary>
	/// The opponent's intro: the camera runs its path and, at the end, the fight begins.
	/// </summary>
	void Getintrocampos()
	{
		Isintro = true;
		AIplayeranim.SetTrigger ("Startintro");
		Vector3[] Campos = new Vector3[Introcam.transform.childCount];
		for(int i = 0; i < Campos.Length; i++)
		{
			Campos [i] = Introcam.transform.GetChild (i).position;
		}
		Transform rig = _playermovement._camfollow.transform.parent;
		rig.position = Campos [0];
		iTween.MoveTo (rig.gameObject, iTween.Hash ("path", Campos, "time", 3, "easetype", "Linear"));
		Invoke ("Endintro", 3f);
	}

	void Endintro()
	{
		Isintro = false;
		_leveltarget.Startfight ();
	}
}
