/* Attached with Enemy Parent */

using UnityEngine;

using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Enemy-side damage handler: Checkhealth subtracts damage and drives the 20-strip health bar and
/// the knockout, Checkanim picks the hit reaction, knockdown and tutorial steps, and both return
/// early while Isready marks the enemy as knocked down.
/// </summary>
public class AIhitcontroller : MonoBehaviour
{
	public float Health = 100f;
	public GameObject[] Allobjs;
	public bool Ishurt;
	float Hurtrate;
	public bool Isdead;
	
	public GameObject Healthbar;//Enemy Healthbar
	public GameObject Scoretext;//Enemy hit count
	public GameObject _Redbar;//Enemy Green pick Healthbar
	public float Scalevalue;

	float val;
	public bool Isready;
	
	public Playermovement _playermovement;
	public AIplayercontroller _AIplayercontroller;
	public Rigidbody2D _Thisrigidbody;
	public Animator _Thisanimator;
	
	float scalevalue;
	/// <summary>
	/// Captured from Health only when AIplayerhitcontrollerstart runs with Sethealth true; every
	/// health ratio divides by it.
	/// </summary>
	float Initialhealth;
	/// <summary>
	/// Start point of the red-bar tween; Fillcallback and Fillcallback1 keep it at the last value
	/// drawn.
	/// </summary>
	float previousscalevalue;
	/// <summary>
	/// Counts hits in Checkanim; CheckAIplayerAttackStatus resets it on every second hit.
	/// </summary>
	int Hitcount;
	Hitcontroller _hitcontroller;
	
	//Sets
	float _fallcheckvalue;
	UIcontrol _UIcontrolref;
	private Vector3 pos;
	private Vector3 Barscalevalues;
	int Powergain;
	/// <summary>
	/// Smaller of the player's and the enemy's health values, captured by Getplayernow;
	/// Addplayerpowervalues scales each power gain from it.
	/// </summary>
	int Powerupvalue;
	//Text Combo Strings
	string[] Combotexts={"Power Punch!","Nuke Blast!","Aegis Defense!","Doom Attack!","Mega Trample!","Magna Sheild!"};
	
	void Start ()
	{
	}
	
	/// <summary>
	/// Setup entry point; Checkhealth relies on the Hitcontroller and UI references cached here.
	/// With Sethealth false, Initialhealth and previousscalevalue keep whatever they held before.
	/// </summary>
	public void AIplayerhitcontrollerstart (bool Sethealth = true)
	{
		Scalevalue = 1;
		
		// Cancelling first keeps repeated setup calls from queuing several Getplayernow runs; it
		// fires after one second.
		CancelInvoke ("Getplayernow");
		Invoke ("Getplayernow", 1);
		
		_Thisanimator = GetComponent<Animator> ();
		
		_hitcontroller = GetComponent<Hitcontroller> ();
		
		if (UIcontrol.Obj) {
			Healthbar = UIcontrol.Obj._AIhealthbar;
			_Redbar = UIcontrol.Obj._AIplayerredbar;
			Scoretext = UIcontrol.Obj._AIhittext;
			
			_UIcontrolref = UIcontrol.Obj;
			
			// A ratio of 1 turns on all 20 strips.
			Checkhealtharstatus (1);
		}
		
		if (Sethealth) {
			Initialhealth = Health;
			previousscalevalue = 1;
			Increasehealthbar ();
			Debug.Log ("Exists...");
		}
	}

	/// <summary>
	/// Example: player 80 and enemy 60 give Powerupvalue 60; on a tie the player's value is used.
	/// </summary>
	void Getplayernow ()
	{
		
		_playermovement = _AIplayercontroller._playermovement;
		
		if (_playermovement.Playerhealthvalue > _AIplayercontroller.AIplayerhealthvalue) {
			
			//save
			Powerupvalue = _AIplayercontroller.AIplayerhealthvalue;
			
		} else {
			
			//save
			Powerupvalue = _playermovement.Playerhealthvalue;
		}
	}
	
	/// <summary>
	/// Damage is Decreasehealth times the player's Powerpunch, e.g. 10 × 2 takes 20. While the
	/// enemy blocks, only hits whose Animnumber is a multiple of 5 (including the default 0) land,
	/// at half damage rounded up, so 7 × 1 takes 4; other blocked hits leave Health unchanged and
	/// show no damage text.
	/// </summary>
	public void Checkhealth (int Decreasehealth, bool Showanim,int Animnumber = 0)
	{
		if (Isready) {
			return;
		}
		
		// In the tutorial, hits without animation are forced to 100 damage.
		if ((_AIplayercontroller._leveltarget._tutorial) && (!Showanim)) {
			
			//Just run 100 Hit
			Decreasehealth = 100;
			
		}
		
		if (!_AIplayercontroller.Isblocking) {
			
			Health -= Decreasehealth * _playermovement.Powerpunch;
			
			Showdamagevaues (Showanim, Decreasehealth, Animnumber);	
			
		} else {
			
			//Check Special Move
			if (Animnumber % 5 == 0) {
				
				Health -= Mathf.CeilToInt ((Decreasehealth * _playermovement.Powerpunch) * .5f);

				Showdamagevaues (Showanim, Decreasehealth, Animnumber);	
			}
		}
		
		// Tutorial floor: until the tutorial's finishing attack, a lethal hit leaves 10 health
		// instead.
		if ((_AIplayercontroller._leveltarget._tutorial) && (Health <= 0) && (!_AIplayercontroller._leveltarget._tutorial.Isfinishattack)) {
			
			Health = 10;
		}

		// Health exactly 0 takes this branch and clears every strip; only negative health runs the
		// red-bar tween, from previousscalevalue down to 0 over 0.35 s after a 0.35 s delay.
		if (Health >= 0) {
			
			scalevalue = Health / Initialhealth;
			
			Checkhealtharstatus (scalevalue);
	   
		} else {

			//Tween Scaling...
			iTween.ValueTo (_Redbar, iTween.Hash (
				"from", previousscalevalue,
				"to", 0,
				"time", 0.35f,
				"delay", 0.35f,
				"onupdatetarget", gameObject,
				"onupdate", "Fillcallback1",  
				"easetype", iTween.EaseType.easeOutQuad));
		}
		
		// In multiplayer, the eight player input values and the new health as a string are passed
		// to GameScreen.sendPlayerActions after every hit.
		if (storeManager.isMultiPlayer) {

			GameScreen.Instance.sendPlayerActions (_playermovement.Setinputvalues [0], _playermovement.Setinputvalues [1], _playermovement.Setinputvalues [2], _playermovement.Setinputvalues [3], _playermovement.Setinputvalues [4], _playermovement.Setinputvalues [5], _playermovement.Setinputvalues [6], _playermovement.Setinputvalues [7], Health+"", "", "checkHealth");
			
		}

		// Stoptimer is cleared on every hit before death and set again below on death.
		if (_UIcontrolref && !Isdead) {
			_UIcontrolref.Stoptimer = false;
		}
		
		// Isdead makes the knockout run once. Showanim true is a normal knockout with the enemy's
		// Dead animation and a delayed player win; false is the player's finishing move, where the
		// enemy animator stops at once and the player wins immediately.
		if (Health <= 0 && !Isdead) {
			if (_UIcontrolref) {
				_UIcontrolref.Checkstarnow ();
				//Stop timer
				_UIcontrolref.Stoptimer = true;
			}
			
			Isdead = true;
			
			if (Showanim) {

				_AIplayercontroller._leveltarget.Isfinishmatch = true;

				// Cancelling first keeps a single pending win animation, 2.5 s after the knockout.
				CancelInvoke ("ShowplayerWinanim");
				Invoke ("ShowplayerWinanim", 2.5f);

				_AIplayercontroller.Resetallanims ();
				_AIplayercontroller.Currentstate = AIplayercontroller.Enemystatus.Dead;
				
				_Thisanimator.SetTrigger ("Dead");
				
				Invoke ("Disableanimator", 1.5f);
				
				if (_UIcontrolref) {
					_UIcontrolref.Disablecontrols ();
				}
				
				//Disable audio
				_AIplayercontroller._particlehandler.Playsound (12, false);
				_AIplayercontroller._particlehandler.Stopmovesoundnow ();
				_AIplayercontroller._particlehandler.Invoke ("Disableaudio", 1);
				
			} else { //Finish move by player
				
				_AIplayercontroller._leveltarget.Isfinishmatch = true;
				
				_Thisanimator.enabled = false;
				_AIplayercontroller.Currentstate = AIplayercontroller.Enemystatus.Dead;
				
				_playermovement.Isfinishmatch = true;
				_playermovement.Resetallanims ();
				_playermovement.Playeranim.SetTrigger ("Win");
				
				_playermovement.Getfinishcampos ();
				
				//Disable audio
				_AIplayercontroller._particlehandler.Invoke ("Disableaudio", 1);
				
			} // - End Fatality move
			
			// Clears all 20 strips after death.
			Checkhealtharstatus (0);
			
		}
	}

	/// <summary>
	/// The hit text rises to local y 3 and widens over 0.25 s, then narrows from 0.45 s and drops
	/// back to y 2 from 0.55 s, so it shows for about 0.7 s. Fatal-move and power gains are counted
	/// only for animated hits.
	/// </summary>
	void Showdamagevaues (bool _shoanim, int _decreashealth, int _Animnumber)
	{
		
		//Text 
		iTween.MoveTo (Scoretext, iTween.Hash ("y", 3, "time", .25f, "islocal", true));     
		iTween.MoveTo (Scoretext, iTween.Hash ("y", 2, "time", 0.25f, "Delay", .55f, "islocal", true));     
		
		iTween.ScaleTo (Scoretext, iTween.Hash ("x", 1, "time", .25f, "islocal", true));     
		iTween.ScaleTo (Scoretext, iTween.Hash ("x", 0, "time", .25f, "Delay", .45f, "islocal", true));     
		
		if (_shoanim) {
			
			Checkplayerfatalcount (_decreashealth);
			
			Addplayerpowervalues (_Animnumber);
			
		}
	}
	
	/// <summary>
	/// Pressing S in the frame this is called starts the Hitcontroller's AIplayerspecialmove.
	/// </summary>
	public void Specialmove ()
	{
		if (Input.GetKeyDown (KeyCode.S)) {
			
			GetComponent<Hitcontroller> ().AIplayerspecialmove ();
			
		}
	}
	
	/// <summary>
	/// Animnumber % 5 picks the hit trigger (1–4), a multiple of 5 is a special hit, and 5 or 10
	/// also knocks the enemy down. The caller's value can be replaced before use by the random
	/// fall-down roll and by tutorial steps.
	/// </summary>
	public void Checkanim (int Animnumber)
	{
		if (Isready) {
			return;
		}
		
		
		// Random.Range with integer arguments returns 0 to 100; a roll above Falldownsetvalue in
		// single player forces 9, which as an unblocked hit plays Hittrigger4 with sound 6.
		_fallcheckvalue = Random.Range (0, 101);
		
		if ((_fallcheckvalue > _AIplayercontroller.Falldownsetvalue) && (!storeManager.isMultiPlayer)) {
			Animnumber = 9; //Run Fall down anim..
		}


		if (_AIplayercontroller._leveltarget._tutorial) {

			// Outside step 6, specials are turned into plain hit 1 in the tutorial; steps 6 and 8
			// force special hit 5 and schedule the tutorial's next stage after one second.
			if ((_AIplayercontroller._leveltarget._tutorial.count != 6) && (Animnumber % 5 == 0)) {
				Animnumber = 1;//Force Block...
			}
            //force combo
            if (_AIplayercontroller._leveltarget._tutorial.count == 6)
            {
                Animnumber = 5; //Special Hit..
				_AIplayercontroller._leveltarget._tutorial.Invoke ("EnableAfterCombomove", 1f);
            }


			if (_AIplayercontroller._leveltarget._tutorial.count == 8) {
				Animnumber = 5; //Special Hit..
				_AIplayercontroller._leveltarget._tutorial.Invoke ("EnableAfterComboKick", 1f);
			}
		}
		
		// The attack counter advances even when the enemy is already dead, as it runs before the
		// Isdead check.
		CheckAIplayerAttackStatus ();
	
		if (!Isdead) {//Determine if the AI Player is dead already...
			
			pos = transform.position;
			
			if (Animnumber % 5 != 0) {
				
				if (!_AIplayercontroller.Isblocking) {
					
					_AIplayercontroller.Resetallanims ();
					
					// Example: 7 gives "Hittrigger2".
					_Thisanimator.SetTrigger ("Hittrigger" + Animnumber % 5);
					
					_AIplayercontroller.Enablehitparticle ();
					
					////if sound available
					if (Animnumber < 6)
						_AIplayercontroller._particlehandler.Playsound (5, false);
					else
						_AIplayercontroller._particlehandler.Playsound (6, false);
					
					Checklevelstatus.Setperfectvalue++;
					
					// A first strike is counted when the player's own health bar is still full.
					if (_playermovement._playerhitcontroller._Scalevalue >= 1) {
						Checklevelstatus.Setfirststrikevalue++;
					}
					
				} else {
					
					_Thisanimator.SetTrigger ("Block_hit");
					
					_AIplayercontroller._particlehandler.Playsound (7, false);
					
					if (_hitcontroller.Blockhitobj) {
						_hitcontroller.Blockhitobj.SetActive (true);
					}
					
				} 
			} else {//Special Anim...
				
				// Special hits go through blocking: the Block flag is cleared before the hit
				// reaction.
				_Thisanimator.SetBool ("Block", false);
				
				_AIplayercontroller.Resetallanims ();
				_Thisanimator.SetTrigger ("Hittrigger" + 5);
				
				_AIplayercontroller.Enablehitparticle ();
				
				////if sound available
				if (Animnumber < 6)
					_AIplayercontroller._particlehandler.Playsound (5, true);
				else
					_AIplayercontroller._particlehandler.Playsound (6, true);
				
				Checklevelstatus.Setmaxcombovalue++;
				
			}
			
			Ishurt = true;
			Hurtrate = _Thisanimator.GetCurrentAnimatorStateInfo (0).length;
			_Thisanimator.SetInteger ("Hitreaction", 0);
			
			// Counterattack only while in Attack state, with the tutorial preference stored as
			// "true", in single player.
			if ((_AIplayercontroller.Currentstate == AIplayercontroller.Enemystatus.Attack)
				&& (PlayerPrefs.GetString (storeManager.Showtutorial) == "true") && (!storeManager.isMultiPlayer)) {
				_AIplayercontroller.Attackstyle ();
			}
			
			// Each hit restarts the 0.5 s Ishurt window.
			CancelInvoke ("Makeishurtfalse");
			Invoke ("Makeishurtfalse", .5f);
			
			// Knockdown: Isready makes Checkhealth, Checkanim and Shieldreactionanim ignore input
			// until Getup runs 1.5 s later; the special-move button is scaled to zero meanwhile
			// and Getup scales it back to 0.71.
			if ((Animnumber == 5) || (Animnumber == 10)) {
				
				Isready = true;
				
				CancelInvoke ("Getup");
				Invoke ("Getup", 1.5f);
				
				_AIplayercontroller.Invoke ("Shakecam", .35f);
				
				_AIplayercontroller.Currentstate = AIplayercontroller.Enemystatus.Reset;
				_AIplayercontroller.AIplayeranim.SetTrigger ("Stopwalk");
				
				Scoretext.GetComponent<TextMesh> ().text = "" + Combotexts [Random.Range (0, Combotexts.Length)];
				
				CheckFatalbtnstatus (Vector3.zero);
				
			} else {
				
				if (!_AIplayercontroller.Isblocking) {
					pos = transform.position;
					float Currdist = (Animnumber / 10);
					Currdist = Mathf.Clamp (Currdist, (0f), (.5f)); //- Made half it's distance...
					pos.x += Currdist;
				}
				
				// Tutorial steps 1 and 2 advance on a normal hit; step 2 also schedules the
				// tutorial's AttackAIplayer after 0.5 s.
				if ((_AIplayercontroller._leveltarget._tutorial) && (_AIplayercontroller._leveltarget._tutorial.count == 1)) {

					_AIplayercontroller._leveltarget._tutorial.count = 2;
					_AIplayercontroller._leveltarget._tutorial.Resetbuttons(2);
					
					
				} else if ((_AIplayercontroller._leveltarget._tutorial) && (_AIplayercontroller._leveltarget._tutorial.count == 2)) {
					
					_AIplayercontroller._leveltarget._tutorial.count = 3;
					_AIplayercontroller._leveltarget._tutorial.Invoke("AttackAIplayer",0.5f);
					_AIplayercontroller._leveltarget._tutorial.Hidehelp();
					
				} 
			}
			
			
		} else {
			
			return;
			
		}
	}
	
	public void Increasehealthbar ()
	{
		
		scalevalue = Health / Initialhealth;
		
		Checkhealtharstatus (scalevalue);
		
	}
	
	/// <summary>
	/// Every second hit clears blocking and switches the enemy to attacking; e.g. after hits 1 and
	/// 2 the switch happens on 2 and the counter returns to 0.
	/// </summary>
	void CheckAIplayerAttackStatus ()
	{
		
		Hitcount++;
		
		if (Hitcount >= 2) {
			
			Hitcount = 0;
			
			_AIplayercontroller.IsAIready = true;
			
			//Reset other bools...
			_AIplayercontroller.Isblocking = false;
			_AIplayercontroller.Currentstate = AIplayercontroller.Enemystatus.Attack;
			
		}
	}
	
	void Makeishurtfalse ()
	{
		Ishurt = false;
	}
	
	public void Shieldreactionanim ()
	{
		if (!Isready) {
			_Thisanimator.SetTrigger ("Shieldreaction");
		}
	}
	
	/// <summary>
	/// Ends the match with the enemy's Dead animation unless the player is already dead; Rebind
	/// resets the animator before the trigger. This schedules ShowPlayerWinanim, which, unlike
	/// ShowplayerWinanim, sets neither Isfinishmatch nor Stopwalk on the player.
	/// </summary>
	public void MakeAIPlayerDeadnow ()
	{
		//Finish move by player
		
		if (_playermovement._playerhitcontroller.Isdead) {
			return;
		}
		
		_Thisanimator.Rebind ();
		_Thisanimator.SetTrigger ("Dead");
		_playermovement.Resetallanims ();
		
		_playermovement._leveltarget.Isfinishmatch = true;
		
		CancelInvoke ("ShowPlayerWinanim");
		Invoke ("ShowPlayerWinanim", 2.5f);
		
		Invoke ("Disableanimator", 1.5f);
		
		if (_UIcontrolref) {
			_UIcontrolref.Disablecontrols ();
		}
		
		//Disable audio
		_AIplayercontroller._particlehandler.Playsound (5, false);
		_AIplayercontroller._particlehandler.Invoke ("Disableaudio", 1);
		
	}
	
	public void ShowPlayerWinanim ()
	{
		_playermovement.Playeranim.SetTrigger ("Win");
		_playermovement.Getfinishcampos ();
	}
	
	/// <summary>
	/// The animator is switched off first and back on only if the enemy is alive, so a dead enemy
	/// stays in its last pose while the player is stopped and controls are disabled.
	/// </summary>
	public void Getup ()
	{
		
		_Thisanimator.enabled = false;
		
		if (!Isdead) {
			
			_Thisanimator.enabled = true;
			
			Isready = false;
			_Thisanimator.SetTrigger ("Getup");
			_AIplayercontroller.Currentstate = AIplayercontroller.Enemystatus.Idle;
			
			pos = transform.position;
			
			Ishurt = false;
			
			if (_UIcontrolref) {
				_UIcontrolref.Enablecontrols ();
			}
			
			CheckFatalbtnstatus (new Vector3 (.71f, .71f, 0));

		} else {

			_playermovement.Playeranim.SetTrigger ("Stopwalk");
			
			if (_UIcontrolref) {
				_UIcontrolref.Disablecontrols ();
			}
			
		}
	}
	
	public void ApplyspecialforceonPlayer_AI ()
	{
	}
	
	
	/// <summary>
	/// Adds the damage to the player's fatal-move count and the UI fill; once the count reaches its
	/// target, the special-move button appears unless the enemy already holds fatal power, and
	/// multiplayer sends the enable event. Tutorials skip all of this.
	/// </summary>
	public void Checkplayerfatalcount (int count)
	{
		//Check for tutorial levels...
		if (_playermovement._leveltarget.Istutorial) {
			return;
		}
		
		_playermovement.Fatalmovecount += count;
		
		_UIcontrolref.Checkplayerfillcount (count);

		if ((_playermovement.Fatalmovecount >= _playermovement.Fatalmovetargetvalue) && (_UIcontrolref)) {
			
			if (!_AIplayercontroller.IsAIGotFatalPower) {
				_UIcontrolref.Specialmovebtn.SetActive (true);
				if (storeManager.isMultiPlayer)
					GameScreen.Instance.sendFatalButtonEnableEvent (true);
			}
		}

	}
	
	/// <summary>
	/// Scales the special-move button only while it is active.
	/// </summary>
	void CheckFatalbtnstatus (Vector3 Scalvalue)
	{
		if (_UIcontrolref.Specialmovebtn.activeSelf) {
			
			_UIcontrolref.Specialmovebtn.transform.localScale = Scalvalue;
			
		}
	}
	
	void FinishmovebyPlayer ()
	{
		//Move player and hit AI player...
		Debug.Log ("Player Win");
		
		_Thisanimator.SetTrigger ("Getup");
		
		_playermovement.Playeranim.GetComponent<Hitcontroller> ().Invoke ("Playerspecialmove", 1);
		
		_AIplayercontroller._leveltarget.Isfinishmatch = true;
	}
	
	/// <summary>
	/// Marks the player's match as finished, stops its walk and plays its win animation with the
	/// finish camera; Checkhealth schedules this one.
	/// </summary>
	public void ShowplayerWinanim ()
	{
		_playermovement.Isfinishmatch = true;
		
		_playermovement.Playeranim.SetTrigger ("Stopwalk");
		_playermovement.Playeranim.SetTrigger ("Win");
		_playermovement.Getfinishcampos ();
	}
	
	void Disableanimator ()
	{
		_Thisanimator.enabled = false;
	}
	
	/// <summary>
	/// Animnumber above 5 feeds the shield meter, 5 and below the power-punch meter, and blocked
	/// hits and tutorials add nothing. Gain is a random value between half and three quarters of
	/// Powerupvalue, rounded up: with 40 a roll of 24.3 gives 25, and the text shows 25 plus a
	/// quarter rounded up, 32.
	/// </summary>
	void Addplayerpowervalues (int Animnumber)
	{
		if (_playermovement._leveltarget.Istutorial) {
			return;
		}
		
		if (_AIplayercontroller.Isblocking) {
			return;
		}

		if (Animnumber > 5) { //Show extra damage

			Powergain = Mathf.CeilToInt(UnityEngine.Random.Range (Powerupvalue* 0.5f , Powerupvalue* 0.75f));

			_playermovement.Enableshieldcount += Powergain;
			
			if (_UIcontrolref) {
				_UIcontrolref.AssignplayersShieldvalue (0, _playermovement.Enableshieldcount / _playermovement.Shieldenabletarget);
			}
			
			//Show shield btn...
			if ((_UIcontrolref) && (_playermovement.Enableshieldcount >= _playermovement.Shieldenabletarget)) {
				_UIcontrolref.Shieldbtn.SetActive (true);
			}
			
			Scoretext.GetComponent<TextMesh> ().text = " " + Mathf.CeilToInt (Powergain + (Powergain * .25f)); 
			
		} else {

			Powergain = Mathf.CeilToInt(UnityEngine.Random.Range (Powerupvalue* 0.5f , Powerupvalue* 0.75f));

			_playermovement.Enablepowepunchcount += Powergain;
			
			if (_UIcontrolref) {
				_UIcontrolref.AssignplayersPowerpunchvalue (0, _playermovement.Enablepowepunchcount / _playermovement.Powepunchenabltarget);
			}
			
			//Show btn...
			if ((_UIcontrolref) && (_playermovement.Enablepowepunchcount >= _playermovement.Powepunchenabltarget)) {
				_UIcontrolref.Powerpunchbtn.SetActive (true);
			}
			
			Scoretext.GetComponent<TextMesh> ().text = " " + Mathf.CeilToInt (Powergain + (Powergain * .25f));
			
		}
	}
	
	/// <summary>
	/// Snaps _Redbar's x scale to the last health ratio computed by Checkhealth or
	/// Increasehealthbar.
	/// </summary>
	void Reducebarnow ()
	{
		Barscalevalues = _Redbar.transform.localScale;
		Barscalevalues.x = (scalevalue);
		_Redbar.transform.localScale = Barscalevalues;
	}
	
	/// <summary>
	/// iTween onupdate callbacks: each sets its bar's x scale to the tweened value and records it
	/// in previousscalevalue so the next tween starts there; Fillcallback drives Healthbar,
	/// Fillcallback1 drives _Redbar.
	/// </summary>
	void Fillcallback (float val)
	{
		Barscalevalues = Healthbar.transform.localScale;
		Barscalevalues.x = (val);
		Healthbar.transform.localScale = Barscalevalues;
		previousscalevalue = val;
	}
	
	void Fillcallback1 (float val)
	{
		Barscalevalues = _Redbar.transform.localScale;
		Barscalevalues.x = (val);
		_Redbar.transform.localScale = Barscalevalues;
		previousscalevalue = val;
	}
	
	/// <summary>
	/// Shows ceil(20 × ratio) strips, clamped to 0–20: 0.45 gives 9, and 0.01 still gives 1 so any
	/// health left shows a strip. All 20 are hidden first, then the first N shown again; nothing
	/// happens without the UI reference.
	/// </summary>
	void Checkhealtharstatus (float healthvalue)
	{
		
		if (_UIcontrolref == null) {
			return;
		}
		
		int Strips = Mathf.CeilToInt (20f * healthvalue);

		Strips = Mathf.Clamp (Strips, 0, 20);
		
		for (int i = 0; i < 20; i++) {
			
			_UIcontrolref.AIplayerheathbarstrips [i].SetActive (false);
			
		}
		
		for (int i = 0; i < Strips; i++) {
			
			_UIcontrolref.AIplayerheathbarstrips [i].SetActive (true);
			
		}
	}
	
}
