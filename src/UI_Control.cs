/*
 * Turns touches into presses and releases of one on-screen game button. Each LateUpdate, every
 * touch that began or moved is raycast at its world point; a hit on an object with this object's
 * name presses the button and records that finger. That finger ending, cancelling or touching no
 * collider releases it. A press either repeats (movement buttons call Checkfunction) or fires once
 * (Clickfunctions), and both press and release set movement flags and attack counts on the player
 * movement reached through _UIcontrol.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_Control : MonoBehaviour {
	public Buttonenum _Btnenums;
	/// <summary>
	/// Set on press of a continuous button and cleared on release; it is also cleared on each pass
	/// while blocking.
	/// </summary>
	public bool Isclicked;
	public bool Isblock;
	public bool Iscountinuous;
	[HideInInspector]
	bool Isblocking;
	public UIcontrol _UIcontrol;
	public GameObject Gloweffect;
	/// <summary>
	/// Copied into both attack counts while a direction button is held. For example, with 3,
	/// holding Left sets both counts to 3, and release puts them back to 1.
	/// </summary>
	public int Setplayerattackcount=1;
	public Camera GameCamera;
	public RaycastHit2D hit;
	public Vector3 point;
	/// <summary>
	/// The finger that pressed this button, or -1 after that touch ends. Only this finger's touches
	/// can release the button.
	/// </summary>
	public int fingerid;
	/// <summary>
	/// Makes a press fire once: a held or moving touch keeps hitting the button, but
	/// OnMouseEnterFunc returns early while this is set.
	/// </summary>
	public bool Isbuttonclicked;

	public enum Buttonenum
	{
		None,
		Left,
		Right,
		Block,
		Heavy,
		Light,
		Powerpunch,
		Shield,
		Specialmove,
		Up,
		Down,
		Helathkit,
		Powerpunchnew,
		Shieldnew,
	}

	void Start()
	{
		if (Gloweffect) {
			Gloweffect.gameObject.SetActive(false);
		}
		// A kit's button shows only while the saved count of bought kits is above 0.
		if (_Btnenums == Buttonenum.Helathkit) {
			gameObject.SetActive(PlayerPrefs.GetInt(Levelshandler.Purchasehealth) > 0);
		}
		if (_Btnenums == Buttonenum.Powerpunchnew) {
			gameObject.SetActive(PlayerPrefs.GetInt(Levelshandler.Purchasepowerpunch) > 0);
		}
		if (_Btnenums == Buttonenum.Shieldnew) {
			gameObject.SetActive(PlayerPrefs.GetInt(Levelshandler.Purchaseshield) > 0);
		}
	}
	// A button hidden while pressed (the one-shot power buttons) gets no release, so it starts
	// unpressed each time it is shown.
	void OnEnable()
	{
		Isbuttonclicked = false;
		if (Gloweffect) {
			Gloweffect.gameObject.SetActive(false);
		}
	}
	void LateUpdate()
	{
		Checkplayerinput ();
	}

	void Checkplayerinput()
	{
		// With no camera assigned, touches cannot be mapped to world points, so no input is read.
		if(GameCamera == null)
			return;

		if (Isblocking) {
			Isclicked = false;
			Checkblockfunction ();
		}

		for (int i = 0; i < Input.touchCount; i++) {

			if (Input.GetTouch (i).phase == TouchPhase.Began || Input.GetTouch (i).phase == TouchPhase.Moved) {
				point = GameCamera.ScreenToWorldPoint (Input.GetTouch (i).position);
				// A ray of zero length in direction zero tests only the collider under the world
				// point.
				hit = Physics2D.Raycast (point, Vector2.zero);
				if (hit.transform != null) {
					// Any hit object that shares this button's name counts as a hit on this
					// button.
					if(hit.transform.name == this.name)
					{
						OnMouseEnterFunc ();
						fingerid = Input.GetTouch (i).fingerId;
					}
				}

				// A touch over no collider releases the button. A touch over a different collider
				// does not.
				if (hit.transform == null && Isbuttonclicked) {
					if (Input.GetTouch (i).fingerId == fingerid) {
						OnMouseExitFunc ();
					}
				}
			}
			
			// Runs for every touch phase, so the recorded finger lifting releases the button even
			// when it ends away from the button.
			if (Isbuttonclicked) {
				if (Input.GetTouch (i).fingerId == fingerid) {
					if (Input.GetTouch (i).phase == TouchPhase.Ended || Input.GetTouch (i).phase == TouchPhase.Canceled) {
						OnMouseExitFunc ();
						fingerid = -1;
					}
				}
			}
		}
	}

	void Checkfunction()
	{
		if(_UIcontrol._playermovement.Isattacking)
			return;

		switch (_Btnenums) {
		case Buttonenum.Left:
			if(_UIcontrol)
			{
				// -1 moves left and 1 moves right.
				_UIcontrol.Moveplayer(-1);
			}
			break;
		case Buttonenum.Right:
			if(_UIcontrol)
			{
				_UIcontrol.Moveplayer(1);
			}
			break;
		}
	}

	void Checkblockfunction()
	{
		switch (_Btnenums) {
		case Buttonenum.Block:
			if(_UIcontrol)
			{
				_UIcontrol.Blockfuncenable();
			}
			break;
		}
	}

	void Clickfunctions()
	{
		switch (_Btnenums) {
		case Buttonenum.Heavy:
			if(_UIcontrol)
			{
				_UIcontrol.Heavypunchnow();
			}
			break;
			
		case Buttonenum.Light:
			if(_UIcontrol)
			{
				_UIcontrol.Lightpunchnow();
			}
			break;
		case Buttonenum.Powerpunch:
			if(_UIcontrol)
			{
				_UIcontrol.Powerpunchnow(true);
				// One-shot power buttons hide themselves after use.
				gameObject.SetActive(false);
			}
			break;
		case Buttonenum.Shield:
			if(_UIcontrol)
			{
				_UIcontrol.Shieldpowenow(true);
				gameObject.SetActive(false);
			}
			break;
		case Buttonenum.Specialmove:
			if(_UIcontrol)
			{
				_UIcontrol.Specialmovenow();
				gameObject.SetActive(false);
			}
			break;

		case Buttonenum.Helathkit:
			if(_UIcontrol)
			{
				_UIcontrol.Playerhealthaddnow();
				this.gameObject.SetActive(false);
				// Clearing the saved count to 0 makes Start hide this kit button from then on.
				PlayerPrefs.SetInt(Levelshandler.Purchasehealth,0);

			}
			break;

		case Buttonenum.Powerpunchnew:
			if(_UIcontrol)
			{
				_UIcontrol.Powerpunchnow(false);
				this.gameObject.SetActive(false);
				PlayerPrefs.SetInt(Levelshandler.Purchasepowerpunch,0);
			}
			break;
			
		case Buttonenum.Shieldnew:
			if(_UIcontrol)
			{
				_UIcontrol.Shieldpowenow(false);
				this.gameObject.SetActive(false);
				PlayerPrefs.SetInt(Levelshandler.Purchaseshield,0);
			}
			break;
		}		
	}

	public void FadeIn(float timevalue,float delayvalue,float fromvalue,float tovalue)
	{
		// Tweens a value from fromvalue to tovalue over timevalue seconds after delayvalue,
		// passing each step to callback as the image alpha.
		iTween.ValueTo (this.gameObject, iTween.Hash ("from", fromvalue, "to", tovalue, "time", timevalue, "delay",delayvalue, "onupdate", "callback", "onupdatetarget", this.gameObject));
	}

	void callback(float val)
	{
		// Color is a struct, so it is copied, its alpha changed and the copy written back. This
		// keeps the RGB channels unchanged.
		Color backup = this.GetComponent<Image>().color;
		backup.a = val;
		GetComponent<Image>().color = backup;
	}

	public void OnMouseEnterFunc()
	{
		if(Isbuttonclicked)
			return;

		Isbuttonclicked = true;
		if (Isblock) {
			Isblocking = true;
		}

		if (Iscountinuous) {
			Isclicked = true;
			Checkfunction();
		} else {
			Clickfunctions();
		}

		if(_Btnenums == Buttonenum.Left || 
		   _Btnenums == Buttonenum.Right || 
		   _Btnenums == Buttonenum.Up || 
		   _Btnenums == Buttonenum.Down)
		{
			_UIcontrol._playermovement.Player_Heavyattackcount = Setplayerattackcount;
			_UIcontrol._playermovement.Player_Lightattackcount = Setplayerattackcount;
			_UIcontrol._playermovement.Ismovenow = false;
			// Pressing a direction during tutorial step 6 enables the heavy punch button's
			// collider, and during step 8 the light punch one.
			if(_UIcontrol._leveltarget._tutorial && _UIcontrol._leveltarget._tutorial.count == 6 )
			{
				_UIcontrol._leveltarget._tutorial.Heavypunchbtn.GetComponent<Collider2D>().enabled = true;
			}
			if(_UIcontrol._leveltarget._tutorial && _UIcontrol._leveltarget._tutorial.count == 8 )
			{
				_UIcontrol._leveltarget._tutorial.Lightpunchbtn.GetComponent<Collider2D>().enabled = true;
			}

			if(Gloweffect)
			{
				Gloweffect.gameObject.SetActive(true);
			}
		}

		if(_Btnenums == Buttonenum.Heavy || 
		   _Btnenums == Buttonenum.Light || 
		   _Btnenums == Buttonenum.Block ||
		   _Btnenums == Buttonenum.Specialmove)
		{
			_UIcontrol._playermovement.Ismovenow = false;
			if(Gloweffect)
			{
				Gloweffect.gameObject.SetActive(true);
			}
		}

		if (_Btnenums == Buttonenum.Left) {
			_UIcontrol._playermovement.Isreverse = true;
			_UIcontrol._playermovement.Isforward = false;
			_UIcontrol._playermovement.Ismovenow = true;
			_UIcontrol._playermovement.Iscontinuosmove = true;
		}

		if (_Btnenums == Buttonenum.Right) {
			_UIcontrol._playermovement.Isforward = true;
			_UIcontrol._playermovement.Isreverse = false;
			_UIcontrol._playermovement.Ismovenow = true;
			_UIcontrol._playermovement.Iscontinuosmove = true;
		}
	}

	public void OnMouseExitFunc()
	{
		if (Iscountinuous) {
			Isclicked = false;
			// Movement is stopped through Moveplayer(0) only in single-player while auto AI is
			// active.
			if(!storeManager.isMultiPlayer && AIplayercontroller.IsautoAIactive)
			{
				_UIcontrol.Moveplayer(0);
			}
		}

		if (Isblock) {
			Isblocking = false;
			_UIcontrol.Blockfuncdisable();
		}

		if(_Btnenums == Buttonenum.Left || 
		   _Btnenums == Buttonenum.Right || 
		   _Btnenums == Buttonenum.Up || 
		   _Btnenums == Buttonenum.Down)
		{
			// Returns the attack counts that a direction press overrode to 1.
			_UIcontrol._playermovement.Player_Heavyattackcount = 1;
			_UIcontrol._playermovement.Player_Lightattackcount = 1;
		}

		if(_Btnenums == Buttonenum.Left || 
		   _Btnenums == Buttonenum.Right)
		{
			if(!storeManager.isMultiPlayer && AIplayercontroller.IsautoAIactive)
			{
				_UIcontrol._playermovement.Ismovenow = false;
			}
			_UIcontrol._playermovement.Iscontinuosmove = false;
		}

		if(Gloweffect)
		{
			Gloweffect.gameObject.SetActive(false);
		}

		// Cleared last, so the next touch on the button can press it again.
		Isbuttonclicked = false;
	}
}
