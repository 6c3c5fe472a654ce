using UnityEngine;

/// <summary>
/// Runs the match: sets up both fighters, the HUD and the camera, plays the intros, drives the
/// player each fixed step, and ends the level when the match is over.
/// </summary>
public class Leveltarget : MonoBehaviour {

	public static Leveltarget Obj;
	public static int Playerselected;
	public static int Playermode;
	public static int Noofplayerwin;

	public Playermovement _playermovement;
	public AIplayercontroller _AIplayercontroller;
	public Tutorial _tutorial;

	public bool Iscamstable;
	public bool Isfinishmatch;
	public bool Isintro;
	public bool Istutorial;
	// How fast the animated body walks, in units a second (the walk clips' own motion).
	public float Walkspeed = 2f;
	bool Isstarted;

	void Awake () {
		Obj = this;
	}

	void Start () {
		Isintro = true;
		Noofplayerwin = 0;
		// The tutorial runs until its match is won once.
		if(_tutorial && PlayerPrefs.GetString (storeManager.Showtutorial) == "true")
		{
			_tutorial.gameObject.SetActive (false);
			_tutorial = null;
		}
		Istutorial = _tutorial;
		Checklevelstatus.Setperfectvalue = 0;
		Checklevelstatus.Setfirststrikevalue = 0;
		Checklevelstatus.Setmaxcombovalue = 0;

		_playermovement._camfollow = Camfollow.obj;
		_playermovement.Selectname = (Playermovement.Playernames)Playerselected;
		_AIplayercontroller.Startnow ();
		_playermovement.Startnow ();
		_AIplayercontroller._AIhitcontroller.AIplayerhitcontrollerstart ();
		if(UIcontrol.Obj)
		{
			UIcontrol.Obj._playermovement = _playermovement;
			UIcontrol.Obj._leveltarget = this;
			UIcontrol.Obj.Disablecontrols ();
		}
		Camfollow.obj.Camfollowstart ();
		_playermovement.Getintrocampos ();
		Isstarted = true;
	}

	void FixedUpdate () {
		if(!Isstarted)
			return;
		Animator body = _playermovement.Playeranim;
		if(body.GetBool ("Walk") && !Isfinishmatch)
		{
			Vector3 pos = body.transform.position;
			pos.x += (_playermovement.Isreverse ? -1 : 1) * Walkspeed * Time.deltaTime;
			body.transform.position = pos;
		}
		_playermovement.FixedUpdateMe ();
	}

	/// <summary>
	/// Both intros are over: the fight begins.
	/// </summary>
	public void Startfight()
	{
		Isintro = false;
		_playermovement.Finddistance ();
		if(UIcontrol.Obj)
		{
			UIcontrol.Obj.Enablecontrols ();
		}
	}

	/// <summary>
	/// The match is over. A multiplayer match goes back to the menu. A campaign win opens the next
	/// level, saves the stars where they beat the saved ones, pays the level's reward and ends the
	/// tutorial; then level selection loads.
	/// </summary>
	public void Checkwinstatus()
	{
		if(storeManager.isMultiPlayer)
		{
			if(AsyncLoading.mee)
			{
				AsyncLoading.mee.setNLoadLevel (Scenenames.Menupage, 3f);
			}
			return;
		}
		if(Noofplayerwin > 0)
		{
			int level = Selectlevel.Selectedlevelbyuser;
			if(level == PlayerPrefs.GetInt (Levelshandler.Levelsunlocked) && level < Levelshandler.Totalnooflevels)
			{
				PlayerPrefs.SetInt (Levelshandler.Levelsunlocked, level + 1);
			}
			int stars = UIcontrol.Obj.Checkstarnow ();
			if(stars > gameSelection.Getlevelstarsvalue (level))
			{
				gameSelection.Setlevelstarvalue (level, stars);
			}
			storeManager.AddGold (Levelshandler.Levelrewardvalue, true);
			Checklevelstatus.Isfromlevelcomplete = true;
			if(_tutorial)
			{
				PlayerPrefs.SetString (storeManager.Showtutorial, "true");
			}
		}
		else
		{
			Checklevelstatus.Isfromlevelfail = true;
		}
		if(AsyncLoading.mee)
		{
			AsyncLoading.mee.setNLoadLevel (Scenenames.Levelselection, 3f);
		}
	}
}
