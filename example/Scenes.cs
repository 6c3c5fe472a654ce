/*
 * Builds, under one root object per scene, the objects and references that the title, menu,
 * level-selection and fight scripts read, and drives touches and frames during a fight. Every
 * builder calls Begin first and End last. In between, Make, Add, Label and Many place any object
 * given no parent under the current root, so a builder that skips Begin has no root to use.
 * Register connects scene names to these builders for the engine. Touch, Tap and Fight feed finger
 * input and step frames. Fight also fires the opponent's hit events.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

/// <summary>
/// The host's part of the scenes the game loads on its way from the title to a fight: each builder
/// creates the objects and references that the scene's scripts use, as the scene file holds them.
/// A scene is built switched off and then switched on, so its scripts wake with their references
/// in place.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// Robot count: sets the sizes of the sprite sets, the robot names, the shop arrays and the
	/// characters' list.
	/// </summary>
	public const int Robots = 15;
	/// <summary>
	/// Levels per set. The level-selection screen makes Totalnooflevels / 25 sets, and any
	/// remainder is dropped.
	/// </summary>
	public const int Levelsperset = 25;
	/// <summary>
	/// Root of the scene being built. Each Begin replaces it.
	/// </summary>
	static GameObject root;

	public static void Register()
	{
		Engine.RegisterScene ("Title", Title);
		Engine.RegisterScene (Scenenames.Menupage, Menupage);
		Engine.RegisterScene (Scenenames.Levelselection, Levelselection);
		// The nine theme scene names, Theme1 to Theme9, all share one builder.
		for(int i = 1; i <= 9; i++)
		{
			Engine.RegisterScene ("Theme" + i, Theme);
		}
	}

	/// <summary>
	/// A null parent means the current root. An object built with active false stays off until
	/// something switches it on.
	/// </summary>
	public static GameObject Make(string name, GameObject parent = null, bool active = true)
	{
		GameObject go = new GameObject (name);
		go.SetActive (active);
		go.transform.parent = (parent ?? root).transform;
		return go;
	}

	public static T Add<T>(string name, GameObject parent = null, bool active = true) where T : Component, new()
	{
		return Make (name, parent, active).AddComponent<T> ();
	}

	/// <summary>
	/// Builds a child object with a Text component and sets its starting string, which is empty
	/// unless given.
	/// </summary>
	static Text Label(string name, GameObject parent = null, string text = "")
	{
		Text label = Add<Text> (name, parent);
		label.text = text;
		return label;
	}

	/// <summary>
	/// Names are numbered from 1: Many("Star", 3) makes Star1, Star2 and Star3.
	/// </summary>
	static GameObject[] Many(string name, int count, GameObject parent = null, bool active = true)
	{
		GameObject[] made = new GameObject[count];
		for(int i = 0; i < count; i++)
		{
			made [i] = Make (name + (i + 1), parent, active);
		}
		return made;
	}

	/// <summary>
	/// Calls value once for each index from 0 to count - 1. Fill(15, i =&gt; 500 * i) gives 0, 500,
	/// …, 7000.
	/// </summary>
	static int[] Fill(int count, System.Func<int, int> value)
	{
		int[] values = new int[count];
		for(int i = 0; i < count; i++)
		{
			values [i] = value (i);
		}
		return values;
	}

	/// <summary>
	/// Sprites carry only a name, numbered from 1 like Many.
	/// </summary>
	static Sprite[] Sprites(string name, int count)
	{
		Sprite[] sprites = new Sprite[count];
		for(int i = 0; i < count; i++)
		{
			sprites [i] = new Sprite { name = name + (i + 1) };
		}
		return sprites;
	}

	static void Begin(string sceneName)
	{
		root = new GameObject (sceneName);
		// The root starts switched off, so nothing under it wakes while its fields are still being
		// filled.
		root.SetActive (false);
	}

	static void End()
	{
		// Switching the root on is the step that wakes the scene's scripts, after every reference
		// is set.
		root.SetActive (true);
	}

	public static void Title()
	{
		Begin ("Title");
		Add<AsyncLoading> ("AsyncLoading");
		Add<titleScreen> ("Title");
		End ();
	}

	// The robot models and the four parents they are built under.
	static ChangeRobots Robotmodels()
	{
		// Prefabs is created switched off. The five player models and five opponent models sit
		// under it.
		GameObject prefabs = Make ("Prefabs", null, false);
		GameObject[] models = new GameObject[5];
		GameObject[] aimodels = new GameObject[5];
		string[] names = { "boyanepote__Mode1", "sunshine__Mode2", "cleaver__Mode3", "driller__Mode4", "gunner__Mode5" };
		for(int i = 0; i < 5; i++)
		{
			models [i] = Make (names [i], prefabs);
			aimodels [i] = Make ("ai_" + names [i], prefabs);
		}
		// The four mode parents sit at the root under these names. The sMode, dMode, pMode and
		// aMode arrays are left as five empty slots each.
		foreach(string mode in new string[] { "shopMode", "dailyMode", "playerMode", "aiMode" })
		{
			Make (mode);
		}
		ChangeRobots cr = Add<ChangeRobots> ("ChangeRobots");
		cr.uiPlayerModes = models;
		cr.uiAiModes = aimodels;
		// One player sprite and one opponent sprite for each of the 15 robots, plus 10 flag
		// sprites.
		cr.playerImgs = Sprites ("Robot", Robots);
		cr.aiImgs = Sprites ("Opponent", Robots);
		cr.countryFlagImgs = Sprites ("Flag", 10);
		cr.sMode = new GameObject[5];
		cr.dMode = new GameObject[5];
		cr.pMode = new GameObject[5];
		cr.aMode = new GameObject[5];
		return cr;
	}

	static Menusoundmanager Sounds()
	{
		// The three sources sit as children of the manager. The six clips carry only names.
		GameObject go = Make ("Menusoundmanager");
		Menusoundmanager sounds = go.AddComponent<Menusoundmanager> ();
		sounds.Musicsource = Add<AudioSource> ("Music", go);
		sounds.Ambiencesource = Add<AudioSource> ("Ambience", go);
		sounds.Soundsource = Add<AudioSource> ("Sound", go);
		sounds.Menubgclip = new AudioClip { name = "Menu music" };
		sounds.Levelselectionclip = new AudioClip { name = "Level selection music" };
		sounds.Ambienceclip = new AudioClip { name = "Ambience" };
		sounds.Buttonclip = new AudioClip { name = "Button" };
		sounds.Buttonsupclip = new AudioClip { name = "Buttons up" };
		sounds.Pagepopupclip = new AudioClip { name = "Page popup" };
		return sounds;
	}

	// The menu's copy is off until the menu shows it; level selection's is on with its sets off.
	static Enablebuttonpopup Unlockpopup(bool active)
	{
		Enablebuttonpopup popup = Add<Enablebuttonpopup> ("Unlockpopup", null, active);
		// Each set takes the opposite state of the popup itself.
		popup._Tournamentset = Make ("Tournamentset", popup.gameObject, !active);
		popup._Multiplyerset = Make ("Multiplayerset", popup.gameObject, !active);
		popup._Duelwarset = Make ("Duelwarset", popup.gameObject, !active);
		popup._Popuptext = Label ("Popuptext", popup.gameObject);
		popup._Buttontext = Label ("Buttontext", popup.gameObject);
		popup._Unlockedbuttontypetext = Label ("Unlockedtypetext", popup.gameObject);
		// The unlocked-type label also gets a setLanguageText component.
		popup._Unlockedbuttontypetext.gameObject.AddComponent<setLanguageText> ();
		return popup;
	}

	/// <summary>
	/// The menu scene. Robot models, sounds, services and pages come first, then the menu's own
	/// references, and the shop last, because the shop takes the menu camera and the menu.
	/// </summary>
	public static void Menupage()
	{
		Begin (Scenenames.Menupage);
		ChangeRobots cr = Robotmodels ();
		Sounds ();
		Add<AsyncLoading> ("AsyncLoading");
		Add<gameConfigs> ("gameConfigs");
		Add<AdsManager> ("AdsManager");
		Add<BackNavController> ("BackNavController");
		Add<GoogleMobileAdsDemoScript> ("Ads");
		Add<Checktournament> ("Checktournament");
		Toast toast = Add<Toast> ("Toast");
		// The toast panel starts off, and its text lives inside it.
		toast.Toastobj = Make ("Toastpanel", toast.gameObject, false);
		toast.Toasttext = Label ("Toasttext", toast.Toastobj);
		Add<Promocodepopup> ("Promocodepopup").gameObject.AddComponent<CheckPromocodeReward> ();
		Showcharacterhelp help = Add<Showcharacterhelp> ("Characterhelp");
		help.Helpsteps = Many ("Helpstep", 5, help.gameObject, false);
		// The characters' help gets an empty array of upgrade buttons rather than none.
		help.Upgradebtns = new GameObject[0];

		Camera camera = Add<Camera> ("Menucamera");
		Menucam menucam = camera.gameObject.AddComponent<Menucam> ();
		menucam.Upgradeposition = new Vector3 (2, 0, -3);

		goldStore gold = Add<goldStore> ("Goldstore");
		gold.goldCount = Label ("Gold", gold.gameObject);
		gold.diamondsCount = Label ("Diamonds", gold.gameObject);
		Add<diamondStore> ("Diamondstore");
		Add<optionsPage> ("Options");
		Add<MultiplayerPage> ("Multiplayerpage");
		Add<championshipPage> ("Championshippage");
		Add<tournmentPage> ("Tournamentpage");
		Add<dailyRewardPage> ("Dailyrewardpage");
		Add<Duelwarpage> ("Duelwarpage");
		Add<Profilepage> ("Profilepage");
		Add<Autogemsconversion> ("Autogemsconversion");

		gameSelection menu = Add<gameSelection> ("Menu");
		GameObject m = menu.gameObject;
		menu.Playerflagimg = Add<Image> ("Flag", m);
		menu.goldCount = Label ("Gold", m);
		menu.diamondsCount = Label ("Diamonds", m);
		// The menu's Allobjs holds a single panel.
		menu.Allobjs = new GameObject[] { Make ("Panel", m) };
		menu._menucam = menucam;
		menu._Loadingset = Make ("Loading", m, false);
		menu._Dailychallengeset = Make ("Dailychallenge", m, false);
		menu._Dialychallengecharset = Make ("Dailychallengechars", m);
		// The menu's unlock popup is built off, with its three sets on.
		menu._Unlockbtnpopup = Unlockpopup (false).gameObject;
		Lockedpopup locked = Add<Lockedpopup> ("Lockedpopup", m, false);
		locked.Lockedtext = Label ("Lockedtext", locked.gameObject);
		menu._Lockedpopup = locked.gameObject;
		menu._Duelwarobj = Make ("Duelwar", m);
		menu._Multiplayerlock = Make ("Multiplayerlock", m);
		menu._Tournamentlock = Make ("Tournamentlock", m);
		menu.Multiplayerbtn = Add<Button> ("Multiplayerbutton", m);
		menu.Tournamentbtn = Add<Button> ("Tournamentbutton", m);
		menu.Playername = Label ("Playername", m);
		menu._Tournnmenttext = Label ("Tournamenttext", m, "Tournament");
		menu._Multiplayertext = Label ("Multiplayertext", m, "Multiplayer");
		// The daily bonus starts off. The menu holds it through dailyBonusRef.
		DailyBonus_BM bonus = Add<DailyBonus_BM> ("Dailybonus", m, false);
		bonus.rewardTxt = Label ("Reward", bonus.gameObject);
		menu.dailyBonusRef = bonus;

		Enablecharacters characters = Add<Enablecharacters> ("Enablecharacters");
		characters.Chareffect = Make ("Chareffect", characters.gameObject, false);
		// Character list 0 to 14, one entry per robot.
		characters.str = Fill (Robots, i => i);
		Shop (cr, menucam, menu);
		End ();
	}

	/// <summary>
	/// The upgrade page under the menu, with its buttons, labels, the skip timer, and one picture
	/// slot per robot.
	/// </summary>
	static void Shop(ChangeRobots cr, Menucam menucam, gameSelection menu)
	{
		UpgradePage shop = Add<UpgradePage> ("Upgradepage");
		GameObject s = shop.gameObject;
		shop.Allobjs = new GameObject[] { Make ("Left", s), Make ("Right", s) };
		shop._Alreadyselectedobj = Make ("Alreadyselected", s);
		shop._Watchvideobtn = Make ("Watchvideo", s);
		shop._Unlockallrobotsbtn = Make ("Unlockallrobots", s);
		shop.goldCount = Label ("Gold", s);
		shop.diamondsCount = Label ("Diamonds", s);
		shop.Chaptertext = Label ("Chapter", s);
		shop.Instanceskippricetext = Label ("Skipprice", s);
		shop.Buybtn = Make ("Buy", s);
		shop.Selectbtn = Make ("Select", s);
		shop.Buy_Gembtn = Make ("Buygem", s);
		shop.Glowpatchobj = Make ("Glowpatch", s);
		shop.Bgobj = Make ("Background", s);
		shop.Chapterunlockobj = Make ("Chapterunlock", s);
		shop.Skipbtn = Make ("Skip", s);
		Skiptimer timer = Add<Skiptimer> ("Skiptimer", s, false);
		timer.Timertext = Label ("Time", timer.gameObject);
		shop.Skiptimerobj = timer.gameObject;
		shop._menucam = menucam;
		shop._gameselectionobj = menu;
		shop.RoboPriceTxt = Label ("Price", s);
		shop.Robogempricetext = Label ("Gemprice", s);
		shop.Assignrewardtext = Label ("Reward", s);
		shop.Selectedclickedcharimg = Add<Image> ("Robotpicture", s);
		shop._Roboname = Label ("Robotname", s);
		shop.Nameofrobots = new string[Robots];
		for(int i = 0; i < Robots; i++)
		{
			// Each name is the Playermovement.Playernames value at that index, written as a
			// string.
			shop.Nameofrobots [i] = ((Playermovement.Playernames)i).ToString ();
		}
		// Only robot index 4 gets share status 1.
		shop.Sharestatus = Fill (Robots, i => i == 4 ? 1 : 0);
		// 45 diamond costs, all 0 except index 3, which is 5.
		shop.RoboCost_Diamond = Fill (45, i => i == 3 ? 5 : 0);
		shop._Roboparentobj = Make ("Robots", s);
		// 15 Robot objects under the parent, each holding one Image child.
		for(int i = 0; i < Robots; i++)
		{
			Add<Image> ("Image", Make ("Robot", shop._Roboparentobj));
		}
		shop.Sharebtnobj = Make ("Share", s);
		shop.Unlockallrobotspopup = Make ("Unlockallrobotspopup", s);
		shop.Videorewardamount = new int[] { 100, 200, 300 };
		// Upgrade cost grows by 500 per robot: robot 0 costs 0, robot 14 costs 7000. Skip timer
		// values are simply 0 to 14.
		shop.Instanceupgradecost = Fill (Robots, i => 500 * i);
		shop.Skiptimervalues = Fill (Robots, i => i);
	}

	/// <summary>
	/// Level selection. The level sets are built first, so the Levelshandler and the Selectlevel
	/// beside it wake with every set and level in place.
	/// </summary>
	public static void Levelselection()
	{
		Begin (Scenenames.Levelselection);
		ChangeRobots cr = Robotmodels ();
		Sounds ();
		Add<AsyncLoading> ("AsyncLoading");
		Add<Versuspage> ("Versuspage");
		GameObject chapters = Make ("Chapters");
		GameObject[] sets = new GameObject[Levelshandler.Totalnooflevels / Levelsperset];
		for(int set = 0; set < sets.Length; set++)
		{
			sets [set] = Make ("Set" + (set + 1), chapters);
			GameObject[] levels = new GameObject[Levelsperset];
			for(int i = 0; i < Levelsperset; i++)
			{
				Leveldetails level = Add<Leveldetails> ("Level", sets [set]);
				// Five levels per row, 100 apart. Rows count across the whole game, 110 apart. Set
				// 1, level 7: x = 2 * 100 = 200, row (25 + 7) / 5 = 6, y = 660.
				level.transform.position = new Vector3 ((i % 5) * 100, (set * Levelsperset + i) / 5 * 110, 0);
				level.Levelnumbertext = Label ("Number", level.gameObject);
				level.Lockobj = Make ("Lock", level.gameObject);
				level.Stars = Many ("Star", 3, level.gameObject);
				levels [i] = level.gameObject;
			}
			// Each set's container lists its 25 level objects in grid order.
			sets [set].AddComponent<Levelsdetailscontainer> ().AllLevelobjs = levels;
		}
		Levelshandler screen = Add<Levelshandler> ("Levelshandler");
		GameObject l = screen.gameObject;
		// Selectlevel sits on the same object as Levelshandler. The run finds it there to press
		// Play.
		screen.gameObject.AddComponent<Selectlevel> ().Selectedleveltext = Label ("Selectedlevel", l);
		screen.Newlevelsets = sets;
		// The list of all levels starts empty.
		screen._Alllevels = new List<Leveldetails> ();
		screen.Chapterset = chapters;
		screen._Roboiconimg = Make ("Roboicon", l);
		screen._Charimg = Add<Image> ("Robotpicture", l);
		// Level selection's unlock popup is on, with its sets off.
		screen._Enablebuttonpopupref = Unlockpopup (true);
		screen.Unlockalllevelsbtn = Make ("Unlockalllevels", l);
		screen.Unlockalllevelspopup = Make ("Unlockalllevelspopup", l);
		screen._Loadingset = Make ("Loading", l, false);
		// Six XP values start at 0, each with a label Xp1 to Xp6.
		screen.GetXpvaluesnow = new int[6];
		screen.Xpstatustexts = new Text[6];
		for(int i = 0; i < 6; i++)
		{
			screen.Xpstatustexts [i] = Label ("Xp" + (i + 1), l);
		}
		End ();
	}

	// The fight: Leveltarget, the two fighters, the HUD with its touch buttons, and the camera.
	public static void Theme()
	{
		Begin ("Theme");
		Add<AsyncLoading> ("AsyncLoading");
		// The multiplayer flag is read once, when the scene is built, to decide on a GameScreen.
		if(storeManager.isMultiPlayer)
		{
			Add<GameScreen> ("GameScreen");
		}
		GameObject rig = Make ("Camerarig");
		// The camera is a child of this rig at (0, 1, -6), so moving the rig moves the camera with
		// it.
		rig.transform.position = new Vector3 (0, 1, -6);
		Camfollow follow = Add<Camfollow> ("Camera", rig);
		follow.gameObject.AddComponent<Camera> ();
		Fightsoundmanager music = Add<Fightsoundmanager> ("Fightmusic");
		music.Bgsource = music.gameObject.AddComponent<AudioSource> ();
		music.Characterbgclip = new AudioClip { name = "Fight music" };

		Leveltarget match = Add<Leveltarget> ("Leveltarget");

		Playermovement player = Add<Playermovement> ("Player");
		// The player stands at x = -3 and the opponent at x = 3, six units apart when the scene
		// wakes.
		player.Playeranim = Fighterbody ("Playerbody", -3, music);
		// The hit controller sits on the animated body, the object that receives the Playerhit
		// event.
		player.Playeranim.gameObject.AddComponent<Playerhitcontroller> ();
		player._particlehandler = player.Playeranim.GetComponent<Particlehandler> ();
		player._Playerhand = Make ("Hand", player.Playeranim.gameObject);
		player._playerlookobj = Make ("Look", player.Playeranim.gameObject);
		// Ten damage values for the player.
		player.Damagevalues = new int[] { 8, 10, 12, 14, 20, 6, 8, 10, 12, 16 };
		player.Punchparticles = Many ("Punchparticle", 2, player.gameObject);
		// Punch particles start on. Hit and special particles start off.
		player.Hitparticle = Many ("Hitparticle", 2, player.gameObject, false);
		player.Specialparticles = Many ("Specialparticle", 2, player.gameObject, false);
		player.Allshieldobj = new List<GameObject> ();
		Make ("Shield_front", player.Playeranim.gameObject).AddComponent<Renderer> ();
		Make ("Trail", player.Playeranim.gameObject).AddComponent<Xft.XWeaponTrail> ();
		// Three camera paths for the player's intro, finish and special move, starting at x = -4,
		// -6 and -2.
		player.Introcam = Campath ("Introcam", -4);
		player.Finishcam = Campath ("Finishcam", -6);
		player.Camposcontainer = Campath ("Specialcam", -2);

		AIplayercontroller ai = Add<AIplayercontroller> ("Opponent");
		ai.AIplayeranim = Fighterbody ("Opponentbody", 3, music);
		// The opponent's hit controller sits on its body, the object that Fight sends AIhit to.
		ai._AIhitcontroller = ai.AIplayeranim.gameObject.AddComponent<AIhitcontroller> ();
		ai._particlehandler = ai.AIplayeranim.GetComponent<Particlehandler> ();
		ai._AIhand = Make ("Hand", ai.AIplayeranim.gameObject);
		ai.Introcam = Campath ("Opponentintrocam", 4);
		ai.Hitparticle = Many ("Hitparticle", 1, ai.gameObject);
		ai.AIplayerindexvalue = 13;
		// Leveltarget is the hub the rest of the fight reaches both fighters through.
		match._playermovement = player;
		match._AIplayercontroller = ai;

		UIcontrol hud = Hud ();
		Tutorial tutorial = Add<Tutorial> ("Tutorial", hud.gameObject);
		// Found by name, which works because the HUD names each button after its enum value.
		tutorial.Heavypunchbtn = hud.Controls.transform.Find ("Heavy").gameObject;
		tutorial.Lightpunchbtn = hud.Controls.transform.Find ("Light").gameObject;
		tutorial.Helpimages = Many ("Help", 10, tutorial.gameObject, false);
		match._tutorial = tutorial;
		End ();
	}

	/// <summary>
	/// One fighter body at height -1: a hit controller with its block effect switched off, and a
	/// Particlehandler with three audio sources and 13 clips.
	/// </summary>
	static Animator Fighterbody(string name, float x, Fightsoundmanager music)
	{
		Animator body = Add<Animator> (name);
		body.transform.position = new Vector3 (x, -1, 0);
		body.gameObject.AddComponent<Hitcontroller> ().Blockhitobj = Make ("Blockhit", body.gameObject, false);
		Particlehandler sounds = body.gameObject.AddComponent<Particlehandler> ();
		sounds._soundmg = music;
		sounds.Soundsource = Add<AudioSource> ("Sound", body.gameObject);
		sounds.Specialsource = Add<AudioSource> ("Specialsound", body.gameObject);
		sounds.Movesource = Add<AudioSource> ("Movesound", body.gameObject);
		sounds.Soundclips = new AudioClip[13];
		for(int i = 0; i < 13; i++)
		{
			// Clip names start at Sound0, unlike the 1-based names from Many.
			sounds.Soundclips [i] = new AudioClip { name = "Sound" + i };
		}
		sounds.Effectobj = Make ("Effect", body.gameObject, false);
		return body;
	}

	/// <summary>
	/// Three camera points, each one step further in x and z: x = -4 gives (-4, 1, -4), (-3, 1, -3)
	/// and (-2, 1, -2). Readers take them in child order as a path.
	/// </summary>
	static GameObject Campath(string name, float x)
	{
		GameObject path = Make (name);
		for(int i = 0; i < 3; i++)
		{
			GameObject point = Make ("Point" + i, path);
			point.transform.position = new Vector3 (x + i, 1, -4 + i);
			point.AddComponent<Renderer> ();
		}
		return path;
	}

	// The HUD's touch buttons sit 100 screen pixels apart along the bottom.
	public static readonly UI_Control.Buttonenum[] Buttons = {
		UI_Control.Buttonenum.Left, UI_Control.Buttonenum.Right, UI_Control.Buttonenum.Block, UI_Control.Buttonenum.Heavy,
		UI_Control.Buttonenum.Light, UI_Control.Buttonenum.Powerpunch, UI_Control.Buttonenum.Shield, UI_Control.Buttonenum.Specialmove,
		UI_Control.Buttonenum.Helathkit, UI_Control.Buttonenum.Powerpunchnew, UI_Control.Buttonenum.Shieldnew };

	public static Vector2 Buttonposition(UI_Control.Buttonenum button)
	{
		// A button's x is its index in Buttons times 100, plus 100, at y 50: Left is (100, 50) and
		// Light (500, 50). A button missing from the list gets index -1, which gives (0, 50).
		return new Vector2 (100 * System.Array.IndexOf (Buttons, button) + 100, 50);
	}

	// A finger on a HUD button for one frame (Began), held on (Moved), or lifted (Ended).
	public static void Touch(UI_Control.Buttonenum button, TouchPhase phase)
	{
		// Finger 0 is placed on the button's position, and exactly one frame runs per call.
		Input.SetTouch (0, Buttonposition (button), phase);
		Engine.Step ();
	}

	/// <summary>
	/// Two frames on the same spot: touch down, then lift.
	/// </summary>
	public static void Tap(UI_Control.Buttonenum button)
	{
		Touch (button, TouchPhase.Began);
		Touch (button, TouchPhase.Ended);
	}

	// Runs the frames with the engine's part for the opponent's attack clips: an attack that starts
	// fires its hit event 0.3 s later.
	public static void Fight(float seconds)
	{
		// Steps of 0.02 s. The 0.0001 margin keeps rounding from adding a frame, so Fight(0.3f)
		// runs 15 frames, not 16.
		for(float passed = 0; passed < seconds - 0.0001f; passed += 0.02f)
		{
			// No fight object exists once the scene has changed, and then no opponent is checked.
			Animator ai = Leveltarget.Obj ? Leveltarget.Obj._AIplayercontroller.AIplayeranim : null;
			if(ai && ai.IsTriggerSet ("Attack"))
			{
				// The trigger is cleared first, so one attack fires its hit event only once.
				ai.ResetTrigger ("Attack");
				Engine.Run (0.3f);
				// The 0.3 s run here counts toward the time asked for.
				passed += 0.3f;
				// The opponent may be gone after those frames, so it is checked again before the
				// event is sent.
				if(ai)
					Engine.SendMessage (ai.gameObject, "AIhit");
			}
			Engine.Step ();
		}
	}

	/// <summary>
	/// The HUD: health bars, 20 opponent health strips, three pairs of meters, and one touch button
	/// for each entry in Buttons, all seen through a HUD camera.
	/// </summary>
	static UIcontrol Hud()
	{
		Camera hudcamera = Add<Camera> ("Hudcamera");
		UIcontrol hud = Add<UIcontrol> ("HUD");
		GameObject h = hud.gameObject;
		hud._AIhealthbar = Make ("Opponenthealth", h);
		hud._AIplayerredbar = Make ("Opponentredbar", h);
		hud._AIhittext = Make ("Hittext", h);
		hud._AIhittext.AddComponent<TextMesh> ();
		hud._Playerhealthbar = Make ("Playerhealth", h);
		hud.AIplayerheathbarstrips = Many ("Strip", 20, h);
		hud.Blackscreen = Make ("Blackscreen", h, false);
		hud.Powerpunchbars = Many ("Powerpunchbar", 2, h);
		hud.Shieldbars = Many ("Shieldbar", 2, h);
		hud.Fatalbars = Many ("Fatalbar", 2, h);
		foreach(GameObject[] bars in new GameObject[][] { hud.Powerpunchbars, hud.Shieldbars, hud.Fatalbars })
			foreach(GameObject bar in bars)
				bar.transform.localScale = new Vector3 (0, 1, 1);
		hud.Controls = Make ("Controls", h);
		foreach(UI_Control.Buttonenum kind in Buttons)
		{
			// The power punch, shield and special move buttons start switched off. The run taps
			// power punch only once it is on.
			bool meter = kind == UI_Control.Buttonenum.Powerpunch || kind == UI_Control.Buttonenum.Shield || kind == UI_Control.Buttonenum.Specialmove;
			UI_Control button = Add<UI_Control> (kind.ToString (), hud.Controls, !meter);
			button.transform.position = Buttonposition (kind);
			// An 80 by 80 collider on centres 100 apart leaves 20-pixel gaps, and a touch at
			// Buttonposition lands on the centre.
			button.gameObject.AddComponent<Collider2D> ().size = new Vector2 (80, 80);
			button._Btnenums = kind;
			button._UIcontrol = hud;
			button.GameCamera = hudcamera;
			// Only Left and Right count as held buttons. The run holds Right with Moved frames.
			button.Iscountinuous = kind == UI_Control.Buttonenum.Left || kind == UI_Control.Buttonenum.Right;
			button.Isblock = kind == UI_Control.Buttonenum.Block;
			if(kind == UI_Control.Buttonenum.Powerpunch)
				hud.Powerpunchbtn = button.gameObject;
			if(kind == UI_Control.Buttonenum.Shield)
				hud.Shieldbtn = button.gameObject;
			if(kind == UI_Control.Buttonenum.Specialmove)
				hud.Specialmovebtn = button.gameObject;
		}
		return hud;
	}
}
