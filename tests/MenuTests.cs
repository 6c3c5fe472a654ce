/*
 * Opens the menu scene under different saved progress and static return flags, then checks its
 * labels, sounds, unlocks, popups and page buttons. Each test sets PlayerPrefs or statics first,
 * loads the menu with OpenMenu, and reads the menu through gameSelection.Instance. Timed popups
 * such as the daily bonus appear only after Engine.Run, so the run lengths matter.
 */
using System;
using UnityEngine;
using Xunit;

public class MenuTests : Game
{
	static gameSelection Menu { get { return gameSelection.Instance; } }

	/// <summary>
	/// One Step lets the menu's start-up code run before any assert.
	/// </summary>
	static void OpenMenu()
	{
		Engine.LoadScene (Scenenames.Menupage);
		Engine.Step ();
	}

	[Fact]
	public void TheTitleWritesDefaultsReadsLevelsAndLoadsTheMenu()
	{
		// With all progress and cached level data cleared, the title scene must write defaults,
		// load level data and reach the menu within 2.1 seconds.
		PlayerPrefs.DeleteAll ();
		Selectlevel.xmlDoc = null;
		Engine.LoadScene ("Title");
		Engine.Run (2.1f);
		Assert.Equal (Scenenames.Menupage, Engine.LoadedScene);
		Assert.True (titleScreen.Isfromtitlescreen);
		Assert.Equal (1, PlayerPrefs.GetInt (Levelshandler.Levelsunlocked));
		Assert.NotNull (Selectlevel.xmlDoc);
		Assert.NotNull (Menu);
	}

	[Fact]
	public void TheMenuOpensWithSavedValues()
	{
		storeManager.AddGold (250, false);
		PlayerPrefs.SetString (storeManager.UserName, "Ann");
		// Country index 3 shows the sprite Flag4, one above the index.
		PlayerPrefs.SetInt (storeManager.countryIndex, 3);
		// A saved music status of "True" leaves the music playing but muted.
		PlayerPrefs.SetString (storeManager.Musicstatus, "True");
		// This is leftover state from a match: slowed time, paused audio and a GameScreen object.
		// Opening the menu destroys the object, which a destroyed Unity object shows by comparing
		// false. It also restores time scale 1 and unpauses audio.
		Time.timeScale = 0.5f;
		AudioListener.pause = true;
		GameObject left = new GameObject ("Match link");
		left.AddComponent<GameScreen> ();
		Scenes.Menupage ();
		Assert.False (left);
		Assert.Equal (1, Time.timeScale);
		Engine.Step ();
		Assert.Equal ("250", Menu.goldCount.text);
		Assert.Equal ("0", Menu.diamondsCount.text);
		Assert.Equal ("Ann", Menu.Playername.text);
		Assert.Equal ("Flag4", Menu.Playerflagimg.sprite.name);
		Assert.Equal (gameConfigs.MENU_page, gameConfigs.mee.Currentpage);
		Assert.True (Menusoundmanager.Ismusicmute);
		Assert.False (Menusoundmanager.Issoundmute);
		Assert.True (Menusoundmanager.obj.Musicsource.mute && Menusoundmanager.obj.Musicsource.isPlaying);
		Assert.False (Menusoundmanager.obj.Soundsource.mute);
		Assert.False (AudioListener.pause);
	}

	/// <summary>
	/// Only the exact string "False" leaves sounds on. Lowercase "false" mutes them just as "True"
	/// does, and the gold button then plays nothing.
	/// </summary>
	[Theory]
	[InlineData ("False", false)]
	[InlineData ("false", true)]
	[InlineData ("True", true)]
	public void OnlyASavedFalseLeavesSoundsOn(string status, bool muted)
	{
		PlayerPrefs.SetString (storeManager.Soundsstatus, status);
		OpenMenu ();
		Assert.Equal (muted, Menusoundmanager.obj.Soundsource.mute);
		Menu.goldBtnClick ();
		Assert.Equal (!muted, Menusoundmanager.obj.Soundsource.isPlaying);
	}

	/// <summary>
	/// Multiplayer unlocks at 4 levels and tournament at 7, and locked labels drop to half alpha.
	/// The popup names the newest mode, and once hidden it does not return on the next open.
	/// </summary>
	[Theory]
	[InlineData (3, false, false)]
	[InlineData (4, true, false)]
	[InlineData (7, true, true)]
	public void ModesUnlockAtTheirLevelCounts(int levels, bool multiplayer, bool tournament)
	{
		PlayerPrefs.SetInt (Levelshandler.Levelsunlocked, levels);
		OpenMenu ();
		Assert.Equal (multiplayer, Menu.Multiplayerbtn.interactable);
		Assert.Equal (!multiplayer, Menu._Multiplayerlock.activeSelf);
		Assert.Equal (multiplayer ? 1f : 0.5f, Menu._Multiplayertext.color.a);
		Assert.Equal (tournament, Menu.Tournamentbtn.interactable);
		Assert.Equal (tournament ? 1f : 0.5f, Menu._Tournnmenttext.color.a);
		Enablebuttonpopup popup = Menu._Unlockbtnpopup.GetComponent<Enablebuttonpopup> ();
		Assert.Equal (multiplayer, popup.gameObject.activeSelf);
		if(multiplayer)
			Assert.Equal (tournament ? "Tournament mode unlocked" : "Multiplayer mode unlocked", popup._Unlockedbuttontypetext.text);

		popup.gameObject.SetActive (false);
		OpenMenu ();
		Assert.False (Menu._Unlockbtnpopup.activeSelf);
	}

	[Fact]
	public void ReturningFromAMatchOpensItsPage()
	{
		// Each return flag opens its page, and the multiplayer and tournament flags are cleared
		// once read.
		Levelshandler.IsMultiplayeropen = true;
		OpenMenu ();
		Assert.False (Levelshandler.IsMultiplayeropen);
		Assert.True (storeManager.isMultiPlayer);
		Assert.True (Menu._Loadingset.activeSelf);

		Levelshandler.Istournamentopen = true;
		OpenMenu ();
		Assert.True (championshipPage.mee.gameObject.activeSelf);
		Assert.False (Levelshandler.Istournamentopen);

		// After a completed level the upgrade page opens, and the menu hides within 0.3 seconds.
		Checklevelstatus.Isfromlevelcomplete = true;
		OpenMenu ();
		Assert.True (UpgradePage.Instance.gameObject.activeSelf);
		Engine.Run (0.3f);
		Assert.False (Menu.gameObject.activeSelf);

		// A tournament match return opens the tournament page instead of the upgrade page.
		Selectlevel.Istournamentmatch = true;
		OpenMenu ();
		Assert.True (tournmentPage.mee.gameObject.activeSelf);
		Assert.False (UpgradePage.Instance.gameObject.activeSelf);
	}

	[Fact]
	public void TheDailyBonusOpensWhenCoinsAreDueAndPaysOnceADay()
	{
		// The bonus appears after 1.1 seconds offering 500. Collecting it adds the coins, and
		// CheckDailyCoins then reports none due.
		OpenMenu ();
		Engine.Run (1.1f);
		Assert.True (Menu.dailyBonusRef.gameObject.activeSelf);
		Assert.Equal ("500", Menu.dailyBonusRef.rewardTxt.text);
		Menu.dailyBonusRef.Collect ();
		Assert.Equal (500, storeManager.getGold ());
		Assert.Equal ("500", Menu.goldCount.text);
		Assert.Equal (0, RCCoins.CheckDailyCoins ());

		// With the last collection moved to yesterday, coins are due again, yet the popup does not
		// reopen in this run.
		PlayerPrefs.SetString (RCCoins.Lastcollecteddate, DateTime.Today.AddDays (-1).ToString ("yyyy-MM-dd"));
		Assert.Equal (500, RCCoins.CheckDailyCoins ());
		OpenMenu ();
		Engine.Run (1.1f);
		Assert.False (Menu.dailyBonusRef.gameObject.activeSelf);
	}

	[Fact]
	public void DiamondsTurnIntoGold()
	{
		// Each diamond becomes 100 gold: 3 diamonds plus 50 gold give 350 and no diamonds. The
		// conversion popup shows, and the daily bonus does not.
		PlayerPrefs.SetInt (storeManager.TOTALDIAMONDS, 3);
		storeManager.AddGold (50, false);
		OpenMenu ();
		Assert.Equal (350, storeManager.getGold ());
		Assert.Equal (0, storeManager.getDiamond ());
		Assert.True (Autogemsconversion.Obj.gameObject.activeSelf);
		Engine.Run (1.1f);
		Assert.False (Menu.dailyBonusRef.gameObject.activeSelf);
	}

	[Fact]
	public void ButtonsOpenTheirPagesWithTheButtonSound()
	{
		OpenMenu ();
		AudioSource sound = Menusoundmanager.obj.Soundsource;
		Menu.goldBtnClick ();
		Assert.True (goldStore.mee.gameObject.activeSelf);
		Assert.Equal ("Button", sound.clip.name);
		Menu.diamondBtnClick ();
		Assert.True (diamondStore.mee.gameObject.activeSelf);
		int ads = CytarenSdk.Instance.InterstitialsShown;
		// Options shows one interstitial, opens its page and hides the menu within 0.4 seconds.
		Menu.optionsBtnClick ();
		Assert.Equal (ads + 1, CytarenSdk.Instance.InterstitialsShown);
		Assert.True (optionsPage.mee.gameObject.activeSelf);
		Engine.Run (0.4f);
		Assert.False (Menu.gameObject.activeSelf);
		Menu.MultiplayerBtnClick ();
		Assert.True (MultiplayerPage.mee.gameObject.activeSelf);
		Menu.dailyChallengeClick ();
		Assert.True (Menu._Dailychallengeset.activeSelf);
		Menu.tournmentClick ();
		Assert.True (championshipPage.mee.gameObject.activeSelf);
		Menu.dailyRewardClick ();
		Assert.True (dailyRewardPage.mee.gameObject.activeSelf);
		Menu.Showprofilepage ();
		Assert.True (Profilepage.Obj.gameObject.activeSelf);
		Menu.Hideprofilepage ();
		Assert.False (Profilepage.Obj.gameObject.activeSelf);
		Menu.CheckAchievements ();
		Assert.Equal ("achievements", GameServices.LastShown);
		Menu.Checkleaderboard ();
		Assert.Equal ("leaderboard", GameServices.LastShown);
		// QuitYes requests a quit, and QuitNo withdraws the request.
		Menu.QuitYesbtnclicked ();
		Assert.True (Engine.QuitRequested);
		Menu.QuitNobtnclicked ();
		Assert.False (Engine.QuitRequested);
		// Hiding clears layers 0, 10 and 11 from the menu camera's culling mask.
		Menu.Hidecamera ();
		Assert.Equal (~((1 << 0) | (1 << 10) | (1 << 11)), Menu._menucam.GetComponent<Camera> ().cullingMask);
		Menu.Showcamera ();
		Assert.Equal (26369, Menu._menucam.GetComponent<Camera> ().cullingMask);

		// With sounds muted, a button still works but plays no sound.
		Menusoundmanager.Issoundmute = true;
		sound.Stop ();
		Menu.tournmentClick ();
		Assert.False (sound.isPlaying);
	}

	[Fact]
	public void TheRobotShopOpensWithTheCharacterHelpStep()
	{
		OpenMenu ();
		Assert.Equal (1, Showcharacterhelp.Obj.Helpcount);
		// Opening the robot shop moves the character help from step 1 to step 2.
		Menu.upgradeBtnClick ();
		Assert.True (UpgradePage.Instance.gameObject.activeSelf);
		Assert.Equal (2, Showcharacterhelp.Obj.Helpcount);
		Assert.True (Showcharacterhelp.Obj.Helpsteps [1].activeSelf);
	}

	[Fact]
	public void CampaignAndMultiplayerLoadTheirScenes()
	{
		OpenMenu ();
		// Campaign shows loading and stops the music, and level selection loads within 1.2
		// seconds.
		Menu.campaignClick ();
		Assert.True (Menu._Loadingset.activeSelf);
		Assert.False (Menusoundmanager.obj.Musicsource.isPlaying);
		Engine.Run (1.2f);
		Assert.Equal (Scenenames.Levelselection, Engine.LoadedScene);

		OpenMenu ();
		// Multiplayer sets the flag and loads any one of Theme1 to Theme9 within 0.6 seconds.
		Menu.Multiplayerclick ();
		Assert.True (storeManager.isMultiPlayer);
		Engine.Run (0.6f);
		Assert.Matches ("^Theme[1-9]$", Engine.LoadedScene);
	}

	[Theory]
	[InlineData (9, false)]
	[InlineData (10, true)]
	public void DuelWarOpensAtTenLevels(int levels, bool opens)
	{
		// Duel war needs 10 unlocked levels, and below that the locked popup names the
		// requirement. The multiplayer and tournament messages name 4 and 7.
		PlayerPrefs.SetInt (Levelshandler.Levelsunlocked, levels);
		OpenMenu ();
		Menu.Duelwarpageopen ();
		Assert.Equal (opens, Duelwarpage.Obj.gameObject.activeSelf);
		Assert.Equal (!opens, Menu._Lockedpopup.activeSelf);
		if(!opens)
			Assert.Equal ("Unlock 10 levels to play Duel war", Menu._Lockedpopup.GetComponent<Lockedpopup> ().Lockedtext.text);
		Menu.Showmultiplayer ();
		Assert.Equal ("Unlock 4 levels to play Multiplayer", Menu._Lockedpopup.GetComponent<Lockedpopup> ().Lockedtext.text);
		Menu.Showtournament ();
		Assert.Equal ("Unlock 7 levels to play Tournament", Menu._Lockedpopup.GetComponent<Lockedpopup> ().Lockedtext.text);
	}

	[Fact]
	public void GoldIsAddedOnlyForAPaidPurchase()
	{
		OpenMenu ();
		// Without a paid purchase, pack 0 adds nothing. Once paid it adds 1000, and the gold label
		// follows.
		storeManager.AddGold (100, false);
		goldStore.mee.Buygoldnow (0);
		Assert.Equal (100, storeManager.getGold ());
		Billing.PayNextPurchaseForTest ();
		goldStore.mee.Buygoldnow (0);
		Assert.Equal (1100, storeManager.getGold ());
		Assert.Equal ("1100", Menu.goldCount.text);
		storeManager.Deductgold (600);
		Assert.Equal (500, storeManager.getGold ());
	}
}
