using UnityEngine;

/// <summary>
/// The player's health. Lives on the player's animated body.
/// </summary>
public class Playerhitcontroller : MonoBehaviour {

	public float Health = 100;
	public Playermovement _playermovement;
	public bool Isdead;
	public bool Ishurt;
	public bool Isready;
	// Health left as a fraction of full health.
	public float _Scalevalue = 1;

	/// <summary>
	/// Shows the health left on the player's bar.
	/// </summary>
	public void Increasehealthbar()
	{
		_Scalevalue = Mathf.Clamp (Health / _playermovement.Playerhealthvalue, 0f, 1f);
		if(UIcontrol.Obj)
		{
			Vector3 scale = UIcontrol.Obj._Playerhealthbar.transform.localScale;
			scale.x = _Scalevalue;
			UIcontrol.Obj._Playerhealthbar.transform.localScale = scale;
		}
	}

	/// <summary>
	/// A hit from the opponent: none gets through the shield, half (rounded up) through a block.
	/// At no health left the player is dead and the match ends.
	/// </summary>
	public void Checkhealth(int Damage)
	{
		if(Isdead || Isready)
			return;
		if(_playermovement.Isshieldenable)
		{
			_playermovement._AIplayercontroller._AIhitcontroller.Shieldreactionanim ();
			return;
		}
		Health -= _playermovement.Playeranim.GetBool ("Block") ? Mathf.CeilToInt (Damage * .5f) : Damage;
		Ishurt = true;
		CancelInvoke ("Makeishurtfalse");
		Invoke ("Makeishurtfalse", .5f);
		if(Health <= 0)
		{
			Health = 0;
			Isdead = true;
			_playermovement.Resetallanims ();
			_playermovement.Playeranim.SetTrigger ("Dead");
			_playermovement._AIplayercontroller.IsfinishmatchAI = true;
			_playermovement._leveltarget.Isfinishmatch = true;
			_playermovement._leveltarget.Invoke ("Checkwinstatus", 2.5f);
			if(UIcontrol.Obj)
			{
				UIcontrol.Obj.Disablecontrols ();
			}
		}
		Increasehealthbar ();
	}

	void Makeishurtfalse()
	{
		Ishurt = false;
	}
}
