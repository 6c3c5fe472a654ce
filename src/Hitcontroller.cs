using UnityEngine;

/// <summary>
/// On each fighter's animated body. The attack animations' hit moments call Playerhit (on the
/// player's body) or AIhit (on the opponent's), which land the hit on the other fighter.
/// </summary>
public class Hitcontroller : MonoBehaviour {

	public GameObject Blockhitobj;
	// The opponent's damage a hit, and for its special move.
	public int AIdamagevalue = 10;
	public int AIspecialdamagevalue = 25;
	// The length of the player's special move; it lands at the end.
	public float Specialmovetime = 8f;

	/// <summary>
	/// The player's attack lands while the player is within reach (Canattack). Heavy attack n is
	/// hit n, light attack n is hit n + 5; the damage is the player's Damagevalues[hit - 1]. Out of
	/// reach the attack ends and deals nothing.
	/// </summary>
	public void Playerhit()
	{
		Playermovement player = Leveltarget.Obj._playermovement;
		int heavy = player.Playeranim.GetInteger ("Player_Heavyattackcount");
		int light = player.Playeranim.GetInteger ("Player_Lightattackcount");
		if(heavy == 0 && light == 0)
			return;
		int Animnumber = heavy != 0 ? heavy : light + 5;
		player.Resetattack ();
		AIhitcontroller target = player._AIplayercontroller._AIhitcontroller;
		if(player.Canattack)
		{
			target.Checkhealth (player.Damagevalues [Animnumber - 1], true, Animnumber);
			target.Checkanim (Animnumber);
		}
		CancelInvoke ("Endattack");
		Invoke ("Endattack", .25f);
	}

	void Endattack()
	{
		Playermovement player = Leveltarget.Obj._playermovement;
		player.Resetallanims ();
		player.Checkcontinuousmove ();
	}

	/// <summary>
	/// The opponent's attack lands on the player when they stand within the fighters' spacing.
	/// </summary>
	public void AIhit()
	{
		Playermovement player = Leveltarget.Obj._playermovement;
		if(Vector3.Distance (transform.position, player.Playeranim.transform.position) <= player.Distancebetweenotherplayer)
		{
			player._playerhitcontroller.Checkhealth (AIdamagevalue);
		}
	}

	public void AIplayerspecialmove()
	{
		AIplayercontroller ai = Leveltarget.Obj._AIplayercontroller;
		ai.Isspecialmove = true;
		ai.Resetallanims ();
		ai.AIplayeranim.SetTrigger ("Specialmove");
		ai._playermovement.Specialmovereactionplayer ();
		Invoke ("EndAIspecialmove", 3f);
	}

	void EndAIspecialmove()
	{
		AIplayercontroller ai = Leveltarget.Obj._AIplayercontroller;
		ai.Isspecialmove = false;
		ai._playermovement.Isspecialmove = false;
		ai._playermovement._playerhitcontroller.Checkhealth (AIspecialdamagevalue);
		if(UIcontrol.Obj)
		{
			UIcontrol.Obj.Enablecontrols ();
		}
	}

	/// <summary>
	/// The player's special move has landed: the opponent dies.
	/// </summary>
	void Playerspecialmove()
	{
		Leveltarget.Obj._AIplayercontroller._AIhitcontroller.MakeAIPlayerDeadnow ();
	}

	public void Disableblockhit()
	{
		if(Blockhitobj)
		{
			Blockhitobj.SetActive (false);
		}
	}
}
