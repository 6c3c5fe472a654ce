/*
 * Drives the level selection scene and checks what it shows and does for a given unlocked count.
 * Each test writes progress into PlayerPrefs, opens the scene with Open, advances time with
 * Engine.Run, and reads the screen through the static Levelshandler.Obj. Several results appear
 * only after a delay, so the Run lengths are part of what is checked.
 */
using UnityEngine;
using Xunit;

public class LevelselectionTests : Game
{
	static Levelshandler Screen { get { return Levelshandler.Obj; } }

	/// <summary>
	/// The count is saved before the scene loads so the screen reads it on opening. The single Step
	/// lets start-up code run before any assert.
	/// </summary>
	static void Open(int unlocked)
	{
		PlayerPrefs.SetInt (Levelshandler.Levelsunlocked, unlocked);
		Engine.LoadScene (Scenenames.Levelselection);
		Engine.Step ();
	}

	/// <summary>
	/// Positions are compared by distance, with a 0.01 tolerance in the asserts.
	/// </summary>
	static float Near(Vector3 a, Vector3 b) { return Vector3.Distance (a, b); }

	[Fact]
	public void TheScreenOpensWithNumberedLevelsTheirDetailsAndTheSelectedLevel()
	{
		// Two stars on level 1 should light its first two star objects and leave the third off.
		gameSelection.Setlevelstarvalue (1, 2);
		// Robot index 4 should show the sprite Robot5, one above the index.
		Leveltarget.Playerselected = 4;
		Open (3);
		Assert.Equal (100, Screen._Alllevels.Count);
		// The first level of set 1 is numbered 26, so each set here holds 25 levels.
		Assert.Equal (26, Screen.Newlevelsets [1].GetComponent<Levelsdetailscontainer> ().AllLevelobjs [0].GetComponent<Leveldetails> ().CurrentLevelnumber);
		Assert.Equal ("100", Screen._Alllevels [99].Levelnumbertext.text);
		Leveldetails first = Screen._Alllevels [0];
		Assert.False (first.Lockobj.activeSelf);
		Assert.True (first.Stars [1].activeSelf && !first.Stars [2].activeSelf);
		// With 3 unlocked, indexes 0 to 2 are open, and index 3 is locked and shows no stars.
		Assert.False (Screen._Alllevels [2].Lockobj.activeSelf);
		Assert.True (Screen._Alllevels [3].Lockobj.activeSelf);
		Assert.False (Screen._Alllevels [3].Stars [0].activeSelf);
		Assert.Equal ("Robot5", Screen._Charimg.sprite.name);
		Assert.Equal ("Level selection music", Menusoundmanager.obj.Musicsource.clip.name);
		// After 0.8 seconds the newest unlocked level, 3, is chosen, with theme number 2.
		Engine.Run (0.8f);
		Assert.Equal (3, Selectlevel.Selectedlevelbyuser);
		Assert.Equal (2, Selectlevel.Themenumber);
		Assert.Equal ("Level 3", Screen.GetComponent<Selectlevel> ().Selectedleveltext.text);
	}

	[Fact]
	public void TheMarkerMovesToTheNewestLevelAndStaysWithIt()
	{
		Open (3);
		Engine.Run (1.7f);
		Assert.True (Near (Screen._Roboiconimg.transform.position, Screen._Alllevels [2].transform.position) < 0.01f);
		Assert.Equal (Screen._Alllevels [2].transform, Screen._Roboiconimg.transform.parent);

		// After a completed level the marker starts on the previous level, index 1. Within the
		// next second it moves to index 2 and is parented to it.
		Checklevelstatus.Isfromlevelcomplete = true;
		Open (3);
		Engine.Run (0.3f);
		Assert.True (Near (Screen._Roboiconimg.transform.position, Screen._Alllevels [1].transform.position) < 0.01f);
		Engine.Run (1f);
		Assert.Equal (Screen._Alllevels [2].transform, Screen._Roboiconimg.transform.parent);
		Assert.True (Near (Screen._Roboiconimg.transform.position, Screen._Alllevels [2].transform.position) < 0.01f);
	}

	[Theory]
	[InlineData (1, 0)]
	[InlineData (5, -1)]
	public void TheMarkerSitsOnLevelOneOrStaysAtAMultipleOfFive(int unlocked, int level)
	{
		// With 1 unlocked the marker ends on level one. With 5 unlocked it stays parented to the
		// screen itself.
		Open (unlocked);
		Engine.Run (1.7f);
		Transform parent = Screen._Roboiconimg.transform.parent;
		Assert.Equal (level < 0 ? Screen.transform : Screen._Alllevels [level].transform, parent);
	}

	/// <summary>
	/// Each chapter spans 15 levels. The first step is 575, and each later chapter adds 552, so 31
	/// gives 1127 and 76 gives 2783.
	/// </summary>
	[Theory]
	[InlineData (15, 0)]
	[InlineData (16, 575)]
	[InlineData (30, 575)]
	[InlineData (31, 1127)]
	[InlineData (60, 1679)]
	[InlineData (75, 2231)]
	[InlineData (76, 2783)]
	public void TheChapterIsPlacedForTheUnlockedCount(int unlocked, float y)
	{
		Open (unlocked);
		Engine.Run (0.2f);
		Assert.Equal (y, Screen.Chapterset.transform.localPosition.y, 2);
	}

	/// <summary>
	/// Releases the mouse, presses at fromY, then holds at toY for the given seconds, so each call
	/// is one drag.
	/// </summary>
	static void Swipe(float fromY, float toY, float seconds = 1.5f)
	{
		Input.SetMouse (false, Vector3.zero);
		Engine.Step ();
		Input.SetMouse (true, new Vector3 (0, fromY, 0));
		Engine.Step ();
		Input.SetMouse (true, new Vector3 (5, toY, 0));
		Engine.Run (seconds);
	}

	[Fact]
	public void AVerticalSwipeStepsOneChapterAndStaysWithinTheChapters()
	{
		Open (1);
		// A 20 unit drag leaves the chapters in place. Dragging on to 300 moves one chapter, to
		// 562, and going further to 900 moves no further.
		Swipe (0, 20, 0.5f);
		Assert.Equal (0, Screen.Chapterset.transform.localPosition.y, 2);
		Input.SetMouse (true, new Vector3 (5, 300, 0));
		Engine.Run (1.5f);
		Assert.Equal (562, Screen.Chapterset.transform.localPosition.y, 1);
		Input.SetMouse (true, new Vector3 (5, 900, 0));
		Engine.Run (0.5f);
		Assert.Equal (562, Screen.Chapterset.transform.localPosition.y, 1);
		// Two downward swipes return to 0 and go no lower.
		Swipe (300, 0);
		Swipe (300, 0);
		Assert.Equal (0, Screen.Chapterset.transform.localPosition.y, 1);
		// Starting near the end, an upward swipe stays at 2783, the last chapter.
		Screen.MoveLevelsetnow (2700);
		Engine.Run (1.5f);
		Swipe (0, 100);
		Assert.Equal (2783, Screen.Chapterset.transform.localPosition.y, 1);
	}

	[Fact]
	public void ModesUnlockOnceAfterTheScreenOpens()
	{
		// At 4 levels the multiplayer set appears and the tournament set does not.
		Open (4);
		Engine.Run (1.6f);
		Assert.True (Screen._Enablebuttonpopupref._Multiplyerset.activeInHierarchy);
		Assert.False (Screen._Enablebuttonpopupref._Tournamentset.activeInHierarchy);
		// Multiplayer is already marked as shown, so opening at 7 brings only the tournament
		// popup, after 1.4 to 1.6 seconds. The status is then saved as "true", and a later open
		// shows no popup.
		PlayerPrefs.SetString (storeManager.Multiplayerbuttonstatus, "false");
		Open (7);
		Enablebuttonpopup popup = Screen._Enablebuttonpopupref;
		Engine.Run (1.4f);
		Assert.Equal ("", popup._Unlockedbuttontypetext.text);
		Engine.Run (0.2f);
		Assert.Equal ("Tournament mode unlocked", popup._Unlockedbuttontypetext.text);
		Assert.True (popup._Tournamentset.activeSelf && !popup._Multiplyerset.activeSelf);
		Assert.Equal ("true", PlayerPrefs.GetString (storeManager.Multiplayerbuttonstatus));
		Open (7);
		Engine.Run (1.6f);
		Assert.Equal ("", Screen._Enablebuttonpopupref._Unlockedbuttontypetext.text);
	}

	[Fact]
	public void PlayLoadsTheChosenLevelsTheme()
	{
		Open (6);
		Engine.Run (0.8f);
		Screen.GetComponent<Selectlevel> ().Playclick ();
		Assert.True (Screen._Loadingset.activeSelf);
		Engine.Run (1.2f);
		Assert.Equal ("Theme6", Engine.LoadedScene);
	}

	[Fact]
	public void TheUpgradeRouteOpensTheShopAndSelectLoadsTheChosenLevel()
	{
		Open (6);
		Engine.Run (0.8f);
		// Upgrade loads the menu with the shop open, and Select there loads the chosen level's
		// theme.
		Versuspage.mee.Upgradeclick ();
		Engine.Run (2f);
		Assert.Equal (Scenenames.Menupage, Engine.LoadedScene);
		Assert.True (UpgradePage.Instance.gameObject.activeSelf);
		UpgradePage.Instance.Selectclick ();
		Engine.Run (1.2f);
		Assert.Equal ("Theme6", Engine.LoadedScene);
	}

	[Fact]
	public void XpTiersAreClampedToTheirCaps()
	{
		// 400 XP fills the first tier to its cap of 300 and puts the other 100 into the second
		// tier. Each cap is 75 above the one before.
		PlayerPrefs.SetInt (storeManager.Totalxpvalue, 400);
		Open (1);
		string[] shown = new string[6];
		for(int i = 0; i < 6; i++)
			shown [i] = Screen.Xpstatustexts [i].text;
		Assert.Equal (new[] { "300 / 300", "100 / 375", "0 / 450", "0 / 525", "0 / 600", "0 / 675" }, shown);
	}

	[Fact]
	public void TheUnlockAllOfferHidesAt90AndItsPopupClosesOnTheFourthVisit()
	{
		// The offer popup shows on visits one to three but not on the fourth, after which the
		// visit counter reads 0.
		for(int visit = 1; visit <= 4; visit++)
		{
			Open (2);
			Assert.Equal (visit < 4, Screen.Unlockalllevelspopup.activeSelf);
		}
		Assert.Equal (0, Levelshandler.Levelscount);
		Screen.Unlockalllevelspopup.SetActive (true);
		Screen.CloseUnlockalllevelspopup ();
		Assert.False (Screen.Unlockalllevelspopup.activeSelf);
		Open (90);
		Assert.False (Screen.Unlockalllevelsbtn.activeSelf);
	}

	[Fact]
	public void ModeButtonsSetTheirFlagAndLoadTheMenu()
	{
		Open (12);
		// The duel war flag is set for the menu to read, and it is cleared once the menu opens its
		// page.
		Screen.Duelwarclick ();
		Assert.True (Levelshandler.Isduelwaropen);
		Assert.True (Screen._Loadingset.activeSelf);
		Assert.Equal ("Button", Menusoundmanager.obj.Soundsource.clip.name);
		Engine.Run (1.2f);
		Assert.Equal (Scenenames.Menupage, Engine.LoadedScene);
		Assert.True (Duelwarpage.Obj.gameObject.activeSelf);
		Assert.False (Levelshandler.Isduelwaropen);
	}

	[Fact]
	public void LevelsUnlockedSinceOpeningAreShown()
	{
		Open (2);
		// Level 5 unlocked after opening appears only once CheckAllLevelsStatus refreshes the
		// locks.
		storeManager.Unlockspecificlevels (5);
		Screen.CheckAllLevelsStatus ();
		Assert.False (Screen._Alllevels [4].Lockobj.activeSelf);
		Assert.True (Screen._Alllevels [5].Lockobj.activeSelf);
	}
}
