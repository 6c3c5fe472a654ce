/*
 * Drives one run of the game from code: it registers the scene builders, loads the title, and from
 * then on only taps HUD buttons, runs frames and reads the scripts' static instances. Touch, Tap
 * and Fight in Scenes each advance frames, so every state printed here is read after those frames
 * have run. Playerbody and the fight references come through Leveltarget.Obj, so they are only
 * valid once a Theme scene is loaded.
 */
using System;
using UnityEngine;

/// <summary>
/// Plays the game on the engine stand-in as a new player would: the title, the menu, level
/// selection, the first fight (won with touches on the HUD buttons and the hit events that the
/// engine fires), and level selection again.
/// </summary>
public static class Program
{
	/// <summary>
	/// Looked up on every use, so it always follows the Leveltarget of the scene that is loaded
	/// now.
	/// </summary>
	static Animator Playerbody { get { return Leveltarget.Obj._playermovement.Playeranim; } }

	public static void Main()
	{
		// Must come first, since LoadScene looks the name up among the registered builders.
		Scenes.Register ();
		Engine.LoadScene ("Title");
		Engine.Run (2.5f);
		Console.WriteLine ("Scene: " + Engine.LoadedScene);
		Console.WriteLine ("Gold: " + gameSelection.Instance.goldCount.text + ", diamonds: " + gameSelection.Instance.diamondsCount.text);

		gameSelection.Instance.campaignClick ();
		Engine.Run (2f);
		Console.WriteLine ("Campaign button -> scene: " + Engine.LoadedScene);
		Levels ();

		Console.WriteLine ("Level " + Selectlevel.Selectedlevelbyuser + " is played in Theme" + (Selectlevel.Themenumber + 1));
		Levelshandler.Obj.GetComponent<Selectlevel> ().Playclick ();
		Engine.Run (1.2f);
		Console.WriteLine ("Play button -> scene: " + Engine.LoadedScene);
		Engine.Run (8f);
		Console.WriteLine ("Intros over: " + !Leveltarget.Obj.Isintro + ", spacing " + Leveltarget.Obj._playermovement.Distancebetweenotherplayer.ToString ("0.00"));

		Scenes.Touch (UI_Control.Buttonenum.Right, TouchPhase.Began);
		// Holds Right until the body's Walk flag comes on, then keeps holding until it goes off
		// again. Each loop stops after 300 frames.
		for(int i = 0; i < 300 && Playerbody.GetBool ("Walk") == false; i++)
			Scenes.Touch (UI_Control.Buttonenum.Right, TouchPhase.Moved);
		for(int i = 0; i < 300 && Playerbody.GetBool ("Walk"); i++)
			Scenes.Touch (UI_Control.Buttonenum.Right, TouchPhase.Moved);
		Scenes.Touch (UI_Control.Buttonenum.Right, TouchPhase.Ended);
		// The sign depends on which side each fighter stands, so only the size of the gap is
		// printed.
		float gap = Playerbody.transform.position.x - Leveltarget.Obj._AIplayercontroller.AIplayeranim.transform.position.x;
		Console.WriteLine ("Walked to the opponent: " + Math.Abs (gap).ToString ("0.00") + " apart");

		UIcontrol hud = UIcontrol.Obj;
		AIhitcontroller opponent = Leveltarget.Obj._AIplayercontroller._AIhitcontroller;
		Playerhitcontroller player = Leveltarget.Obj._playermovement._playerhitcontroller;
		Tutorial tutorial = Leveltarget.Obj._tutorial;
		Console.WriteLine ("Tutorial: " + (tutorial ? "step " + tutorial.count : "none"));
		// Ends after 40 hits, or earlier once the scene has changed to level selection after the
		// match.
		for(int hit = 1; hit <= 40 && Engine.LoadedScene != Scenenames.Levelselection; hit++)
		{
			// After the knockout or during the finish, frames run in half-second slices until the
			// scene changes.
			if(opponent.Isdead || Leveltarget.Obj.Isfinishmatch)
			{
				Scenes.Fight (0.5f);
				continue;
			}
			if(hud.Powerpunchbtn.activeSelf)
			{
				Scenes.Tap (UI_Control.Buttonenum.Powerpunch);
				Console.WriteLine ("Power punch on");
			}
			// A hurt player is given frames until the hurt state ends.
			while(player.Ishurt)
				Scenes.Fight (0.1f);
			// The tutorial's combo and kick steps take a direction first.
			bool kick = tutorial && tutorial.count == 8;
			if(tutorial && (tutorial.count == 6 || kick))
				Scenes.Tap (UI_Control.Buttonenum.Right);
			float before = opponent.Health;
			// Every third hit is light and the rest heavy; hit 3 is light, hit 4 heavy. The kick
			// step forces light.
			Scenes.Tap (kick || hit % 3 == 0 ? UI_Control.Buttonenum.Light : UI_Control.Buttonenum.Heavy);
			Scenes.Fight (0.3f);
			// The player's hit event is sent by hand, 0.3 s after the button, as the Fight helper
			// does for the opponent's attacks.
			Engine.SendMessage (Playerbody.gameObject, "Playerhit");
			int strips = 0;
			foreach(GameObject strip in hud.AIplayerheathbarstrips)
				strips += strip.activeSelf ? 1 : 0;
			Console.WriteLine ("Hit " + hit + ": opponent health " + opponent.Health + ", strips " + strips + "/20, player health " + player.Health
				+ ", power punch meter " + hud.Powerpunchbars [0].transform.localScale.x.ToString ("0.00") + ", shield meter " + hud.Shieldbars [0].transform.localScale.x.ToString ("0.00")
				+ ", fatal meter " + hud.Fatalbars [0].transform.localScale.x.ToString ("0.00")
				+ (opponent.Health == before ? " (blocked or knocked down: no damage)" : "")
				+ (tutorial ? ", tutorial step " + tutorial.count : ""));
			// Gives the opponent more frames when its hit controller reports it ready.
			Scenes.Fight (opponent.Isready ? 1.6f : 0.6f);
		}
		// A count above zero means the player took the match.
		Console.WriteLine ("Winner: " + (Leveltarget.Noofplayerwin > 0 ? "the player" : "the opponent"));
		Scenes.Fight (4f);
		Console.WriteLine ("Next scene: " + Engine.LoadedScene);
		Console.WriteLine ("Gold: " + storeManager.getGold ());
		Levels ();
	}

	static void Levels()
	{
		// Unlocked levels are read from the saved key, and stars are printed for levels 1 up to
		// that count. A count of 0 prints none.
		int unlocked = PlayerPrefs.GetInt (Levelshandler.Levelsunlocked);
		Console.Write ("Levels unlocked: " + unlocked + "; stars:");
		for(int level = 1; level <= unlocked; level++)
			Console.Write (" level " + level + " " + gameSelection.Getlevelstarsvalue (level));
		Console.WriteLine ();
	}
}
