using UnityEngine;

/// <summary>
/// The fight's HUD: the touch buttons' actions, the opponent's health strips and hit text, and
/// the meters. Meter bars are indexed by fighter: 0 the player, 1 the opponent; a bar's x scale is
/// its fill.
/// </summary>
public class UIcontrol : MonoBehaviour {

	public static UIcontrol Obj;

	public Playermovement _playermovement;
	public Leveltarget _leveltarget;
	public GameObject _AIhealthbar;
	public GameObject _AIplayerredbar;
	public GameObject _AIhittext;
	public GameObject _Playerhealthbar;
	public GameObject[] AIplayerheathbarstrips;
	public GameObject Specialmovebtn;
	public GameObject Shieldbtn;
	public GameObject Powerpunchbtn;
	public GameObject Controls;
	public GameObject Blackscreen;
	public GameObject[] Powerpunchbars;
	public GameObject[] Shieldbars;
	public GameObject[] Fatalbars;
	public bool Stoptimer;

	void Awake () {
		Obj = this;
	}

	/// <summary>
	/// Stars for the match, by the player's health left: 3 from two thirds, 2 from a third, else 1.
	/// </summary>
	public int Checkstarnow()
	{
		float left = _playermovement._playerhitcontroller._Scalevalue;
		if(left >= 2f / 3f)
			return 3;
		if(left >= 1f / 3f)
			return 2;
		return 1;
	}

	public void Disablecontrols()
	{
		Controls.SetActive (false);
	}

	public void Enablecontrols()
	{
		Controls.SetActive (true);
	}

	public void Enableblackscreen()
	{
		Blackscreen.SetActive (true);
		CancelInvoke ("Disableblackscreen");
		Invoke ("Disableblackscreen", 0.75f);
	}

	void Disableblackscreen()
	{
		Blackscreen.SetActive (false);
	}

	public void Checkplayerfillcount(int count)
	{
		Setbar (Fatalbars [0], _playermovement.Fatalmovecount / _playermovement.Fatalmovetargetvalue);
	}

	public void AssignplayersShieldvalue(int Playerindex, float Fillvalue)
	{
		Setbar (Shieldbars [Playerindex], Fillvalue);
	}

	public void AssignplayersPowerpunchvalue(int Playerindex, float Fillvalue)
	{
		Setbar (Powerpunchbars [Playerindex], Fillvalue);
	}

	public void Resetfillbars(int Playerindex)
	{
		Setbar (Fatalbars [Playerindex], 0);
	}

	void Setbar(GameObject bar, float Fillvalue)
	{
		Vector3 scale = bar.transform.localScale;
		scale.x = Mathf.Clamp (Fillvalue, 0f, 1f);
		bar.transform.localScale = scale;
	}

	/// <summary>
	/// Direction -1 walks back, 1 forward; 0 stops and keeps the last direction, which tells
	/// whether the player may attack within reach.
	/// </summary>
	public void Moveplayer(int Direction)
	{
		if(Direction == 0)
		{
			_playermovement.Ismovenow = false;
			return;
		}
		_playermovement.Movementoffset = Direction;
	}

	public void Blockfuncenable()
	{
		if(_playermovement.Isblocking)
			return;
		_playermovement.Isblocking = true;
		_playermovement.Blocknow (true);
	}

	public void Blockfuncdisable()
	{
		_playermovement.Isblocking = false;
		_playermovement.Blocknow (false);
	}

	public void Heavypunchnow()
	{
		_playermovement.Heavypunchnow ();
	}

	public void Lightpunchnow()
	{
		_playermovement.Lightpunchnow ();
	}

	/// <summary>
	/// Frommeter: the filled meter is used up; otherwise it is a bought kit.
	/// </summary>
	public void Powerpunchnow(bool Frommeter)
	{
		_playermovement.Enablepowerpunch ();
		if(Frommeter)
		{
			_playermovement.Enablepowepunchcount = 0;
			AssignplayersPowerpunchvalue (0, 0);
		}
	}

	public void Shieldpowenow(bool Frommeter)
	{
		_playermovement.Enableshieldnow ();
		if(Frommeter)
		{
			_playermovement.Enableshieldcount = 0;
			AssignplayersShieldvalue (0, 0);
		}
	}

	/// <summary>
	/// The fatal move; the opponent dies when it ends.
	/// </summary>
	public void Specialmovenow()
	{
		_playermovement.Specialmove ();
		Hitcontroller hits = _playermovement.Playeranim.GetComponent<Hitcontroller> ();
		hits.Invoke ("Playerspecialmove", hits.Specialmovetime);
	}

	public void Playerhealthaddnow()
	{
		_playermovement.Addhealthnow ();
	}
}
