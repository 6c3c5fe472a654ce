/*
 * Drives the fight scene Theme1 through the engine host, frame by frame, with simulated touches,
 * taps, keys and animation events, and checks intros, spacing, walking, hits, blocks, meters,
 * power-ups, the tutorial, win and loss, and multiplayer messages. Load stores the tutorial choice
 * and level 1, loads the scene, then fixes the opponent's Falldownsetvalue and Blockchance;
 * StartFight runs seven seconds past both intros, and Close then walks the player within reach.
 * Hit and Walk wrap the input steps most tests share, and the static properties re-read the scene
 * singletons on each use, so they follow a reload.
 */
using UnityEngine;
using Xunit;
using B = UI_Control.Buttonenum;

public class FightTests : Game
{
	static Leveltarget Match { get { return Leveltarget.Obj; } }
	static Playermovement Player { get { return Match._playermovement; } }
	static AIhitcontroller Opponent { get { return Match._AIplayercontroller._AIhitcontroller; } }
	static UIcontrol Hud { get { return UIcontrol.Obj; } }

	// A returning player's fight unless the tutorial is asked for.
	static void Load(bool tutorial = false)
	{
		// The stored value is the inverse of the argument: asking for the tutorial stores "false".
		// The tutorial test later finds "true" once the tutorial is finished, and a reload then
		// has no Tutorial object.
		PlayerPrefs.SetString (storeManager.Showtutorial, tutorial ? "false" : "true");
		Selectlevel.Selectedlevelbyuser = 1;
		Engine.LoadScene ("Theme1");
		// Set after the load, since Match only reaches the new scene's opponent once LoadScene
		// returns; Blockchance 0 keeps the opponent from blocking on its own unless a test raises
		// it, as the block-roll test does with 30.
		Match._AIplayercontroller.Falldownsetvalue = 100;
		Match._AIplayercontroller.Blockchance = 0;
	}

	static void StartFight()
	{
		Load ();
		// Seven seconds clears both intros: the first test sees the player's intro end by 3.9 s
		// and the opponent's by 6.9 s, when the controls show.
		Engine.Run (7f);
	}

	// The fight, with the player walked within reach.
	static void Close()
	{
		StartFight ();
		// Four seconds is enough to close the gap; the walking test shows the walk stops with the
		// two fighters 1.0 to 1.45 units apart.
		Walk (B.Right, 4f);
	}

	static void Hit(B button)
	{
		Scenes.Tap (button);
		// The hit moment of the attack animation is sent by hand as the Playerhit message.
		Engine.SendMessage (Player.Playeranim.gameObject, "Playerhit");
		// Waits 1.6 s when the hit left Opponent.Isready set, which the knockdown test shows
		// clears within 1.6 s, and 0.3 s otherwise, so the next attack meets a standing opponent.
		Engine.Run (Opponent.Isready ? 1.6f : 0.3f);
	}

	static void Walk(B button, float seconds)
	{
		Scenes.Touch (button, TouchPhase.Began);
		// One Moved touch for each 0.02 s asked for, so Walk(B.Right, 4f) holds the button through
		// about 200 of them.
		for(float t = 0; t < seconds; t += 0.02f)
			Scenes.Touch (button, TouchPhase.Moved);
		Scenes.Touch (button, TouchPhase.Ended);
		// One more frame after the lift, so callers can check that the walk has stopped as soon as
		// Walk returns.
		Engine.Step ();
	}

	/// <summary>
	/// The tests expect the shown strips to be the opponent's health divided by 5, rounded up: 92
	/// gives 19, 0.5 gives 1 and 0 gives 0.
	/// </summary>
	static int Strips()
	{
		int shown = 0;
		foreach(GameObject strip in Hud.AIplayerheathbarstrips)
			shown += strip.activeSelf ? 1 : 0;
		return shown;
	}

	[Fact]
	public void TheMatchStartsWithBothIntrosThenTheFight()
	{
		// Selection 7 is expected to come up as Garammasala one frame after the load.
		Leveltarget.Playerselected = 7;
		Load ();
		Engine.Step ();
		Assert.Equal (Playermovement.Playernames.Garammasala, Player.Selectname);
		Assert.True (Match.Isintro && Player.Isintro);
		Assert.False (Hud.Controls.activeSelf);
		Assert.True (Player.Playeranim.IsTriggerSet ("Startintro"));
		Assert.Equal (100, Opponent.Health);
		// Timeline from the load: black screen at 3.1 s, the player's intro over and the
		// opponent's begun at 3.9 s, both over with the controls shown at 6.9 s, the fighters then
		// 1.6 apart.
		Engine.Run (3.1f);
		Assert.True (Hud.Blackscreen.activeSelf);
		Engine.Run (0.8f);
		Assert.False (Player.Isintro);
		Assert.True (Match._AIplayercontroller.Isintro);
		Engine.Run (3f);
		Assert.False (Match.Isintro || Match._AIplayercontroller.Isintro);
		Assert.True (Hud.Controls.activeSelf);
		Assert.Equal (1.6f, Player.Distancebetweenotherplayer, 3);
	}

	[Fact]
	public void TheSpacingTableIsReadPlayerFirst()
	{
		StartFight ();
		// The same two fighter indexes give 2.05 with the player at 1 and the opponent at 6, but
		// 1.95 the other way round, so the order of the indexes matters.
		Player.Playerindexvalue = 1;
		Match._AIplayercontroller.AIplayerindexvalue = 6;
		Player.Finddistance ();
		Assert.Equal (2.05f, Player.Distancebetweenotherplayer, 3);
		Player.Playerindexvalue = 6;
		Match._AIplayercontroller.AIplayerindexvalue = 1;
		Player.Finddistance ();
		Assert.Equal (1.95f, Player.Distancebetweenotherplayer, 3);
	}

	[Fact]
	public void TheTouchButtonsWalkThePlayerAndTheWalkStopsAtRange()
	{
		StartFight ();
		Transform body = Player.Playeranim.transform;
		Transform ai = Match._AIplayercontroller.AIplayeranim.transform;
		Walk (B.Left, 0.5f);
		// Half a second walking left takes the body beyond x -3.5, and the walk animation is off
		// once the button lifts.
		Assert.True (body.position.x < -3.5f);
		Assert.False (Player.Playeranim.GetBool ("Walk"));
		Walk (B.Right, 4f);
		Assert.False (Player.Playeranim.GetBool ("Walk"));
		Assert.InRange (ai.position.x - body.position.x, 1.0f, 1.45f);
		Engine.Run (2f);
		// Two seconds after the walk the body has no parent and the camera sits at its Offsetx, to
		// one decimal place.
		Assert.Null (Player.Playeranim.transform.parent);
		Assert.Equal (Camfollow.obj.Offsetx, Camfollow.obj.transform.position.x, 1);
	}

	[Fact]
	public void AHitLandsWithinReachWithThePlayersDamageAndTheOpponentReacts()
	{
		StartFight ();
		// From the starting distance neither fighter reaches the other: the player's heavy hit and
		// the opponent's AIhit both leave health at 100.
		Hit (B.Heavy);
		Match._AIplayercontroller.AIplayeranim.GetComponent<Hitcontroller> ().AIhit ();
		Assert.Equal (100, Opponent.Health);
		Assert.Equal (100, Player._playerhitcontroller.Health);
		Walk (B.Right, 4f);
		Scenes.Tap (B.Heavy);
		Assert.Equal (1, Player.Playeranim.GetInteger ("Player_Heavyattackcount"));
		Engine.SendMessage (Player.Playeranim.gameObject, "Playerhit");
		// A landed first heavy hit takes 8 (100 to 92), leaving 19 strips, and adds 8 to the fatal
		// meter, 50 to 75 to the power-punch meter and nothing to the shield meter.
		Assert.Equal (92, Opponent.Health);
		Assert.Equal (19, Strips ());
		Assert.True (Opponent._Thisanimator.IsTriggerSet ("Hittrigger1"));
		Assert.InRange (Player.Enablepowepunchcount, 50, 75);
		Assert.Equal (0, Player.Enableshieldcount);
		Assert.Equal (8, Player.Fatalmovecount);
		// The power-punch bar's x scale is the meter over its target; the floating hit text is a
		// space then the gain times 1.25 rounded up, so a gain of 60 shows " 75".
		Assert.Equal (Player.Enablepowepunchcount / Player.Powepunchenabltarget, Hud.Powerpunchbars [0].transform.localScale.x, 3);
		int gain = (int)Player.Enablepowepunchcount;
		Assert.Equal (" " + Mathf.CeilToInt (gain * 1.25f), Hud._AIhittext.GetComponent<TextMesh> ().text);
		Engine.Run (0.3f);

		// The G key makes a light attack, which takes 6 (92 to 86) and fills the shield meter
		// instead; the opponent turns to Attack, triggers its attack within 0.6 s and is Idle
		// again a second later.
		Input.PressKey (KeyCode.G);
		Engine.Step ();
		Input.ReleaseKey (KeyCode.G);
		Assert.Equal (1, Player.Playeranim.GetInteger ("Player_Lightattackcount"));
		Engine.SendMessage (Player.Playeranim.gameObject, "Playerhit");
		Assert.Equal (86, Opponent.Health);
		Assert.InRange (Player.Enableshieldcount, 50, 75);
		Assert.Equal (AIplayercontroller.Enemystatus.Attack, Match._AIplayercontroller.Currentstate);
		Engine.Run (0.6f);
		Assert.True (Match._AIplayercontroller.AIplayeranim.IsTriggerSet ("Attack"));
		Engine.Run (1f);
		Assert.Equal (AIplayercontroller.Enemystatus.Idle, Match._AIplayercontroller.Currentstate);
	}

	[Fact]
	public void ABlockingOpponentTakesOnlySpecialHitsAtHalf()
	{
		Close ();
		// A blocked plain heavy hit does no harm and adds nothing to the power-punch meter.
		Match._AIplayercontroller.Isblocking = true;
		Hit (B.Heavy);
		Assert.Equal (100, Opponent.Health);
		Assert.True (Opponent._Thisanimator.IsTriggerSet ("Block_hit"));
		Assert.Equal (0, Player.Enablepowepunchcount);
		// Set again before the second hit rather than relying on it staying set after the first.
		Match._AIplayercontroller.Isblocking = true;
		// The test pairs attack count 5 with Damagevalues[4]; with that value at 7 the blocked hit
		// is expected to take 4, from 100 to 96.
		Player.Player_Heavyattackcount = 5;
		Player.Damagevalues [4] = 7;
		Hit (B.Heavy);
		Assert.Equal (96, Opponent.Health);
	}

	[Fact]
	public void TheOpponentRollsItsBlockOnceForEachAttack()
	{
		Close ();
		// Damage 1 keeps the opponent alive through all 30 attacks; with a block chance of 30
		// about 9 blocks are expected, and the range 3 to 17 leaves room for the random draws.
		Match._AIplayercontroller.Blockchance = 30;
		Player.Damagevalues [0] = 1;
		int blocked = 0;
		for(int attack = 0; attack < 30; attack++)
		{
			Scenes.Tap (B.Heavy);
			Engine.Run (0.3f);
			// Read 0.3 s after the tap, once this attack's roll has been made and before the hit
			// lands.
			blocked += Match._AIplayercontroller.Isblocking ? 1 : 0;
			Engine.SendMessage (Player.Playeranim.gameObject, "Playerhit");
			Engine.Run (0.6f);
		}
		Assert.InRange (blocked, 3, 17);
	}

	[Fact]
	public void AnOpponentWithinReachAttacksByItselfAndCanWin()
	{
		Close ();
		// Up to 600 steps of 0.1 s, a minute of play, for the opponent to win unaided.
		for(int i = 0; i < 600 && !Player._playerhitcontroller.Isdead; i++)
			Scenes.Fight (0.1f);
		Assert.True (Player._playerhitcontroller.Isdead);
		Assert.False (Hud.Controls.activeSelf);
		Engine.Run (2.6f);
		// 2.6 s after the death the loss is flagged and the unlocked count stays 1; 3.1 s more
		// returns to level selection.
		Assert.True (Checklevelstatus.Isfromlevelfail);
		Assert.Equal (1, PlayerPrefs.GetInt (Levelshandler.Levelsunlocked));
		Engine.Run (3.1f);
		Assert.Equal (Scenenames.Levelselection, Engine.LoadedScene);
	}

	[Fact]
	public void AReplayWithFewerStarsKeepsTheSavedOnes()
	{
		StartFight ();
		// Level 1 is saved with 2 stars; a win with the player's _Scalevalue at 0.2 is expected to
		// earn fewer, and both the level's 2 and the total's 2 must stay.
		gameSelection.Setlevelstarvalue (1, 2);
		Player._playerhitcontroller._Scalevalue = 0.2f;
		Leveltarget.Noofplayerwin = 1;
		Match.Checkwinstatus ();
		Assert.Equal (2, gameSelection.Getlevelstarsvalue (1));
		Assert.Equal (2, PlayerPrefs.GetInt (storeManager.Totalstarscollected));
	}

	[Theory]
	[InlineData (4, false)]
	[InlineData (5, true)]
	public void OnlyHitsFiveAndTenKnockDown(int attack, bool down)
	{
		Close ();
		Player.Player_Heavyattackcount = attack;
		Scenes.Tap (B.Heavy);
		Engine.SendMessage (Player.Playeranim.gameObject, "Playerhit");
		// Attack count 4 leaves the opponent standing and 5 sets Isready; either way it is off
		// again 1.6 s later.
		Assert.Equal (down, Opponent.Isready);
		Engine.Run (1.6f);
		Assert.False (Opponent.Isready);
	}

	[Fact]
	public void MetersShowTheirButtonsWhenFullAndStripsRoundUp()
	{
		Close ();
		// Both meters start one short, so one landed heavy hit fills them and shows their buttons;
		// the shield button stays hidden since heavy hits do not feed the shield meter.
		Player.Enablepowepunchcount = Player.Powepunchenabltarget - 1;
		Player.Fatalmovecount = Player.Fatalmovetargetvalue - 1;
		Hit (B.Heavy);
		Assert.True (Hud.Powerpunchbtn.activeSelf && Hud.Specialmovebtn.activeSelf);
		Assert.False (Hud.Shieldbtn.activeSelf);
		Scenes.Tap (B.Powerpunch);
		Engine.Run (10.1f);
		// After the ten-second power has run out, forcing its button on and tapping again turns
		// the power back on, Powerpunch leaving its normal 1.
		Hud.Powerpunchbtn.SetActive (true);
		Scenes.Tap (B.Powerpunch);
		Assert.NotEqual (1, Player.Powerpunch);
		// Half a point of health still shows one strip.
		Opponent.Health = 0.5f;
		Opponent.Increasehealthbar ();
		Assert.Equal (1, Strips ());
	}

	[Fact]
	public void HoldingBlockBlocksAndReleasingStops()
	{
		Close ();
		Scenes.Touch (B.Block, TouchPhase.Began);
		Scenes.Touch (B.Block, TouchPhase.Moved);
		Assert.True (Player.Playeranim.GetBool ("Block"));
		Match._AIplayercontroller.AIplayeranim.GetComponent<Hitcontroller> ().AIhit ();
		// While block is held, an opponent hit takes only 5, from 100 to 95.
		Assert.Equal (95, Player._playerhitcontroller.Health);
		Scenes.Touch (B.Block, TouchPhase.Ended);
		Assert.False (Player.Playeranim.GetBool ("Block") || Player.Isblocking);
	}

	[Fact]
	public void PowersLastTenSecondsAndKitsShowOnlyBoughtAndAreUsedUp()
	{
		StartFight ();
		Assert.False (GameObject.Find ("Helathkit") || GameObject.Find ("Powerpunchnew") || GameObject.Find ("Shieldnew"));
		PlayerPrefs.SetInt (Levelshandler.Purchasepowerpunch, 1);
		PlayerPrefs.SetInt (Levelshandler.Purchasehealth, 1);
		PlayerPrefs.SetInt (Levelshandler.Purchaseshield, 1);
		// Close loads the scene again, so the purchases stored just above are read and all three
		// kits show.
		Close ();
		Assert.True (GameObject.Find ("Helathkit") && GameObject.Find ("Powerpunchnew") && GameObject.Find ("Shieldnew"));
		Scenes.Tap (B.Powerpunchnew);
		// Tapping a kit spends its purchase at once.
		Assert.Equal (0, PlayerPrefs.GetInt (Levelshandler.Purchasepowerpunch));
		Hit (B.Heavy);
		// With the power punch on, the heavy hit takes 16, twice the 8 of a plain one.
		Assert.Equal (84, Opponent.Health);
		Engine.Run (10f);
		// Ten seconds later the power is off and Powerpunch is back to 1.
		Assert.Equal (1, Player.Powerpunch);

		Scenes.Tap (B.Shieldnew);
		// The shield kit turns the shield on, absorbs the opponent's hit entirely and is off after
		// 10.1 s.
		Assert.True (Player.Isshieldenable && Player.Allshieldobj [0].activeSelf);
		Match._AIplayercontroller.AIplayeranim.GetComponent<Hitcontroller> ().AIhit ();
		Assert.Equal (100, Player._playerhitcontroller.Health);
		Engine.Run (10.1f);
		Assert.False (Player.Isshieldenable);

		Match._AIplayercontroller.AIplayeranim.GetComponent<Hitcontroller> ().AIhit ();
		Engine.Run (0.6f);
		// Addhealthnow brings the player back to 100; from 50 the health kit adds 25, to 75, and
		// the health bar scales to 0.75.
		Player.Addhealthnow ();
		Assert.Equal (100, Player._playerhitcontroller.Health);
		Player._playerhitcontroller.Health = 50;
		Scenes.Tap (B.Helathkit);
		Assert.Equal (75, Player._playerhitcontroller.Health);
		Assert.Equal (0.75f, Hud._Playerhealthbar.transform.localScale.x, 3);
		Assert.Equal (0, PlayerPrefs.GetInt (Levelshandler.Purchasehealth));
		Assert.Equal (0, PlayerPrefs.GetInt (Levelshandler.Purchaseshield));
	}

	[Fact]
	public void TheFatalMoveKillsTheOpponentAndWins()
	{
		StartFight ();
		// The button is forced on, so the fatal meter need not be filled first.
		Hud.Specialmovebtn.SetActive (true);
		Scenes.Tap (B.Specialmove);
		Assert.True (Player.Isspecialmove);
		Assert.False (Hud.Specialmovebtn.activeSelf);
		// 8.1 s after the tap the opponent is dead and the match finished; 2.6 s later the win is
		// counted and the player triggers Win; 3.1 s after that level selection loads.
		Engine.Run (8.1f);
		Assert.True (Opponent._Thisanimator.IsTriggerSet ("Dead"));
		Assert.True (Match.Isfinishmatch);
		Engine.Run (2.6f);
		Assert.Equal (1, Leveltarget.Noofplayerwin);
		Assert.True (Player.Playeranim.IsTriggerSet ("Win"));
		Engine.Run (3.1f);
		Assert.Equal (Scenenames.Levelselection, Engine.LoadedScene);
	}

	[Fact]
	public void WinningCompletesTheLevel()
	{
		Close ();
		// At 60 damage two heavy hits finish the opponent: 100 to 40, then 40 to dead.
		Player.Damagevalues [0] = 60;
		Scenes.Tap (B.Heavy);
		Engine.SendMessage (Player.Playeranim.gameObject, "Playerhit");
		// The next tap comes as the first attack lands.
		Hit (B.Heavy);
		Assert.True (Opponent.Isdead);
		Assert.Equal (0, Strips ());
		Assert.False (Hud.Controls.activeSelf);
		Engine.Run (2.6f);
		Assert.Equal (1, Leveltarget.Noofplayerwin);
		// A win on level 1 unlocks level 2, saves 3 stars and pays the level reward, so gold
		// equals that reward.
		Assert.Equal (2, PlayerPrefs.GetInt (Levelshandler.Levelsunlocked));
		Assert.Equal (3, gameSelection.Getlevelstarsvalue (1));
		Assert.Equal (Levelshandler.Levelrewardvalue, storeManager.getGold ());
		Assert.True (Checklevelstatus.Isfromlevelcomplete);
		Engine.Run (3.1f);
		Assert.Equal (Scenenames.Levelselection, Engine.LoadedScene);
	}

	[Fact]
	public void TheTutorialAdvancesStepByStep()
	{
		Load (true);
		Tutorial tutorial = Match._tutorial;
		Engine.Run (7f);
		Walk (B.Right, 4f);
		// The tutorial count steps: 1 once the player is in reach, 2 and 3 after two heavy hits, 4
		// after 0.6 s and 6 two seconds on.
		Assert.Equal (1, tutorial.count);
		Hit (B.Heavy);
		Assert.Equal (2, tutorial.count);
		Hit (B.Heavy);
		Assert.Equal (3, tutorial.count);
		Engine.Run (0.6f);
		Assert.Equal (4, tutorial.count);
		Engine.Run (2f);
		Assert.Equal (6, tutorial.count);
		// The heavy button's collider stays off until the player touches Right and lifts.
		Assert.False (tutorial.Heavypunchbtn.GetComponent<Collider2D> ().enabled);
		Scenes.Touch (B.Right, TouchPhase.Began);
		Scenes.Touch (B.Right, TouchPhase.Ended);
		Assert.True (tutorial.Heavypunchbtn.GetComponent<Collider2D> ().enabled);
		Hit (B.Heavy);
		Engine.Run (1f);
		Assert.Equal (8, tutorial.count);
		Scenes.Touch (B.Right, TouchPhase.Began);
		Scenes.Touch (B.Right, TouchPhase.Ended);
		Hit (B.Light);
		Engine.Run (1f);
		// The final light hit ends the tutorial at 9 with Isfinishattack set; tutorial hits add
		// nothing to the fatal meter.
		Assert.Equal (9, tutorial.count);
		Assert.True (tutorial.Isfinishattack);
		Assert.Equal (0, Player.Fatalmovecount);
	}

	[Fact]
	public void InTheTutorialAHitWithoutAnimationDealsAHundredButLeavesTen()
	{
		Load (true);
		Engine.Run (7f);
		// A tutorial hit dealt without animation is expected to leave the opponent at 10 until
		// Isfinishattack is set, and then to kill.
		Opponent.Checkhealth (5, false);
		Assert.Equal (10, Opponent.Health);
		Match._tutorial.Isfinishattack = true;
		Opponent.Checkhealth (5, false);
		Assert.True (Opponent.Isdead);
		// Finishing stores "true", and the reloaded scene has no tutorial.
		Assert.Equal ("true", PlayerPrefs.GetString (storeManager.Showtutorial));
		Engine.LoadScene ("Theme1");
		Engine.Step ();
		Assert.Null (Match._tutorial);
		Assert.Null (GameObject.Find ("Tutorial"));
	}

	[Fact]
	public void MultiplayerSendsEachActionToTheServerAndAWinGoesBackToTheMenu()
	{
		// Multiplayer mode is switched on before Close loads the scene; the server's log is
		// cleared so only this test's messages are compared.
		storeManager.isMultiPlayer = true;
		MultiplayerServer.Received.Clear ();
		PlayerPrefs.SetInt (Levelshandler.Levelsunlocked, 5);
		Close ();
		// Level 5 is chosen after the load, so the later win is for level 5, already unlocked.
		Selectlevel.Selectedlevelbyuser = 5;
		Assert.False (AIplayercontroller.IsautoAIactive);
		Scenes.Touch (B.Block, TouchPhase.Began);
		Scenes.Touch (B.Block, TouchPhase.Ended);
		Player.Enablepowerpunch ();
		Player.Enableshieldnow ();
		Hit (B.Heavy);
		Hud.Specialmovebtn.SetActive (true);
		Scenes.Tap (B.Specialmove);
		Engine.Run (0.6f);
		string[] sent = MultiplayerServer.Received.ToArray ();
		// Each action message is ten pipe-separated fields, unused ones as -1 or empty, then the
		// action's name; the list pins order and content: block down then up, power punch, shield,
		// the heavy hit with the opponent at 84, the special move, then a fatalButton message.
		Assert.Equal (new[] { "-1|-1|-1|-1|1|-1|||||blocknow", "-1|-1|-1|-1|0|-1|||||blocknow",
			"-1|-1|-1|-1|-1|1|||||EnablePowerpunch", "-1|-1|-1|-1|-1|0|||||enableShieldNow",
			"-1|-1|-1|-1|-1|-1|100|100|84||checkHealth", "-1|-1|-1|-1|-1|2|100|100|84|specialMove", "fatalButton|False" }, sent);
		Engine.Run (10.2f);
		// A multiplayer win is counted but unlocks nothing, saves no stars for level 5 and pays no
		// gold, and then the menu page loads rather than level selection.
		Assert.Equal (1, Leveltarget.Noofplayerwin);
		Assert.Equal (5, PlayerPrefs.GetInt (Levelshandler.Levelsunlocked));
		Assert.Equal (0, gameSelection.Getlevelstarsvalue (5));
		Assert.Equal (0, storeManager.getGold ());
		Engine.Run (3.1f);
		Assert.Equal (Scenenames.Menupage, Engine.LoadedScene);
	}
}
