/*
 * Opens the robot shop on the menu scene and checks browsing, buying, waiting, skipping, selecting
 * and rewards. Ownership and wait state are PlayerPrefs strings with one character per robot, read
 * with Flag. A wait's end time is saved as DateTime ticks under Skiptimer.Waitendtime plus the
 * robot index. Gold and diamonds come from storeManager, and Billing.Requests counts the store
 * requests raised when the player cannot pay.
 */
using UnityEngine;
using Xunit;
using System;

public class ShopTests : Game
{
	static UpgradePage Shop { get { return UpgradePage.Instance; } }

	/// <summary>
	/// The menu runs 0.8 seconds before the shop opens, and one Step then lets the page finish
	/// opening.
	/// </summary>
	static void OpenShop()
	{
		Engine.LoadScene (Scenenames.Menupage);
		Engine.Run (0.8f);
		Shop.openPage ();
		Engine.Step ();
	}

	static void Browse(int robot)
	{
		Enablecharacters.obj.Robotclicked (robot);
	}

	static char Flag(string key, int robot) { return PlayerPrefs.GetString (key) [robot]; }

	[Fact]
	public void FiveModelsAreBuiltUnderEachModeParent()
	{
		OpenShop ();
		ChangeRobots cr = GameObject.Find ("ChangeRobots").GetComponent<ChangeRobots> ();
		Assert.Equal (5, cr.sMode [0].transform.parent.childCount);
		Assert.Equal ("shopMode", cr.sMode [0].transform.parent.name);
		Assert.Equal ("aiMode", cr.aMode [4].transform.parent.name);
		// The models are clones, and each mode set has its own rotations and positions.
		Assert.Equal ("sunshine__Mode2(Clone)", cr.sMode [1].name);
		Assert.Equal (210, cr.sMode [1].transform.eulerAngles.y, 1);
		Assert.Equal (300, cr.sMode [0].transform.eulerAngles.y, 1);
		Assert.Equal (180, cr.pMode [1].transform.eulerAngles.y, 1);
		Assert.Equal (5.43f, cr.dMode [2].transform.position.z, 3);
		Assert.Equal (1.557f, cr.aMode [3].transform.position.x, 3);
	}

	[Fact]
	public void TheShopWakesAndOpens()
	{
		// With character help on, opening the shop unlocks robot 2 and shows model 3 with the buy
		// button. The page also clears layers 0, 10 and 11 from the camera and registers itself
		// for back navigation.
		PlayerPrefs.SetString (storeManager.Showcharhelp, "true");
		storeManager.AddGold (1234, false);
		OpenShop ();
		Assert.Equal ("Robo 2", Shop._Roboparentobj.transform.GetChild (1).name);
		Assert.Equal ("Robot2", Shop._Roboparentobj.transform.GetChild (1).Find ("Image").GetComponent<UnityEngine.UI.Image> ().sprite.name);
		Assert.Equal ('1', Flag (Levelshandler.Charactesunlocked, 2));
		ChangeRobots cr = GameObject.Find ("ChangeRobots").GetComponent<ChangeRobots> ();
		Assert.True (cr.sMode [3].activeSelf && !cr.sMode [0].activeSelf);
		Assert.True (Shop.Buybtn.activeSelf);
		Assert.False (cr.pMode [0].activeSelf || cr.aMode [0].activeSelf || cr.dMode [0].activeSelf);
		Assert.Equal ("1234", Shop.goldCount.text);
		Assert.Equal ("100", Shop.Assignrewardtext.text);
		Assert.Equal (~((1 << 0) | (1 << 10) | (1 << 11)), Shop._menucam.GetComponent<Camera> ().cullingMask);
		Assert.Contains ("_Upgradepage", BackNavController.pageNavigationStr);
		Assert.Contains (Shop.gameObject, BackNavController.Instance.Openedpages);
	}

	[Fact]
	public void BrowsingShowsWhatEachRobotNeeds()
	{
		OpenShop ();
		// Robot 0 is owned and already selected. Browsing robot 2 makes it the selected player and
		// mode.
		Browse (0);
		Assert.True (Shop.Selectbtn.activeSelf && Shop._Alreadyselectedobj.activeSelf && !Shop.Buybtn.activeSelf);
		Assert.Equal (0, Leveltarget.Playerselected);
		Browse (2);
		Assert.Equal (2, Leveltarget.Playerselected);
		Assert.Equal (2, Leveltarget.Playermode);
		Assert.False (Shop._Alreadyselectedobj.activeSelf);

		// Robot 3 costs 10000 gold and 5 gems. Robot 4 is offered through sharing instead.
		Browse (3);
		Assert.True (Shop.Buybtn.activeSelf && Shop.Buy_Gembtn.activeSelf && !Shop.Sharebtnobj.activeSelf && !Shop.Selectbtn.activeSelf);
		Assert.Equal ("10000", Shop.RoboPriceTxt.text);
		Assert.Equal ("5", Shop.Robogempricetext.text);
		Browse (4);
		Assert.True (Shop.Sharebtnobj.activeSelf && !Shop.Buy_Gembtn.activeSelf);

		// Index 1 of "10111" marks robot 1 as waiting. Its end time is one second past, so the
		// skip button shows at 500. The next Step finds the wait over, writes '1' and shows
		// Select.
		PlayerPrefs.SetString (Levelshandler.Characterwaitstatus, "10111");
		storeManager.UnlockRoboChar (1);
		PlayerPrefs.SetString (Skiptimer.Waitendtime + 1, DateTime.Now.AddSeconds (-1).Ticks.ToString ());
		Browse (1);
		Assert.True (Shop.Skipbtn.activeSelf && Shop.Skiptimerobj.activeSelf && !Shop.Selectbtn.activeSelf);
		Assert.Equal ("500", Shop.Instanceskippricetext.text);
		Engine.Step ();
		Assert.Equal ('1', Flag (Levelshandler.Characterwaitstatus, 1));
		Assert.True (Shop.Selectbtn.activeSelf && !Shop.Skiptimerobj.activeSelf);
	}

	[Fact]
	public void EveryRobotBrowsesAndABoughtOneWaitsFromItsPurchase()
	{
		OpenShop ();
		for(int robot = 0; robot < Scenes.Robots; robot++)
		{
			Browse (robot);
			Assert.Equal (Shop.Nameofrobots [robot], Shop._Roboname.text);
		}
		// Robot 7 costs 50000, and the rest covers its skip price. Right after buying, the timer
		// reads 06:59 and a skip costs 3500.
		storeManager.AddGold (50000 + 3500, false);
		Browse (7);
		Shop.Purchasecharacter ();
		Engine.Step ();
		Assert.True (Shop.Skiptimerobj.activeSelf && !Shop.Selectbtn.activeSelf);
		Assert.Equal ("06:59", Shop.Skiptimerobj.GetComponent<Skiptimer> ().Timertext.text);
		Assert.Equal ("3500", Shop.Instanceskippricetext.text);

		Shop.backBtnClick ();
		Engine.Run (1f);
		// Moving the saved end two minutes earlier makes the reopened timer read 04:59. Skipping
		// with the 3500 left then makes the robot selectable.
		long end = long.Parse (PlayerPrefs.GetString (Skiptimer.Waitendtime + 7));
		PlayerPrefs.SetString (Skiptimer.Waitendtime + 7, (end - TimeSpan.TicksPerMinute * 2).ToString ());
		OpenShop ();
		Browse (7);
		Engine.Step ();
		Assert.Equal ("04:59", Shop.Skiptimerobj.GetComponent<Skiptimer> ().Timertext.text);
		Shop.InstanceskipBuybtn ();
		Assert.True (Shop.Selectbtn.activeSelf);
	}

	/// <summary>
	/// A purchase needs 10000 gold and 5 diamonds together. If either falls short, nothing is
	/// spent, the robot stays locked and one billing request is raised.
	/// </summary>
	[Theory]
	[InlineData (10000, 5, true)]
	[InlineData (10000, 4, false)]
	[InlineData (9999, 5, false)]
	public void BuyingNeedsBothPrices(int gold, int diamonds, bool bought)
	{
		OpenShop ();
		storeManager.AddGold (gold, false);
		PlayerPrefs.SetInt (storeManager.TOTALDIAMONDS, diamonds);
		Browse (3);
		int asked = Billing.Requests.Count;
		Shop.Purchasecharacter ();
		Assert.Equal (bought, Flag (Levelshandler.Charactesunlocked, 3) == '1');
		Assert.Equal (bought ? 0 : gold, storeManager.getGold ());
		Assert.Equal (bought ? 0 : diamonds, storeManager.getDiamond ());
		Assert.Equal (bought, Shop.Selectbtn.activeSelf);
		Assert.Equal (bought ? asked : asked + 1, Billing.Requests.Count);
	}

	[Fact]
	public void ABoughtRobotThatMustWaitShowsTheSkipTimerAndTheWaitCanBePaidOff()
	{
		OpenShop ();
		// Index 3 of "11101" makes robot 3 wait after purchase. 11400 gold minus the 10000 price
		// leaves 1400, short of the 1500 skip, so skipping raises a billing request. With 100 more
		// the skip succeeds and spends all 1500.
		PlayerPrefs.SetString (Levelshandler.Characterwaitstatus, "11101");
		storeManager.AddGold (10000 + 1400, false);
		PlayerPrefs.SetInt (storeManager.TOTALDIAMONDS, 5);
		Browse (3);
		Shop.Purchasecharacter ();
		Assert.True (Shop.Skiptimerobj.activeSelf && !Shop.Selectbtn.activeSelf);
		Assert.Equal ("1500", Shop.Instanceskippricetext.text);
		int asked = Billing.Requests.Count;
		Shop.InstanceskipBuybtn ();
		Assert.Equal (asked + 1, Billing.Requests.Count);
		Assert.Equal ('0', Flag (Levelshandler.Characterwaitstatus, 3));
		storeManager.AddGold (100, false);
		Shop.InstanceskipBuybtn ();
		Assert.Equal ('1', Flag (Levelshandler.Characterwaitstatus, 3));
		Assert.True (Shop.Selectbtn.activeSelf);
		Assert.Equal (0, storeManager.getGold ());
	}

	[Fact]
	public void SelectingSavesTheRobotForLaterRunsAndGoesOn()
	{
		OpenShop ();
		Browse (2);
		// Selecting moves help from step 4 to 5, saves the robot, shows the menu and hides the
		// shop within 0.3 seconds.
		Showcharacterhelp.Obj.Helpcount = 4;
		Shop.Selectclick ();
		Assert.Equal (2, PlayerPrefs.GetInt (storeManager.Selectedcharacterbyuser));
		Assert.True (gameSelection.Instance.gameObject.activeSelf);
		Assert.Equal (5, Showcharacterhelp.Obj.Helpcount);
		Engine.Run (0.3f);
		Assert.False (Shop.gameObject.activeSelf);

		// A fresh menu load restores the saved robot into both statics.
		UpgradePage._Selectedcharnumber = 0;
		Leveltarget.Playerselected = 0;
		Engine.LoadScene (Scenenames.Menupage);
		Engine.Run (0.8f);
		Assert.Equal (2, UpgradePage._Selectedcharnumber);
		Assert.Equal (2, Leveltarget.Playerselected);

		// Back from a completed level with the upgrade flag, Select clears the flag and loads
		// level selection.
		Checklevelstatus.Isfromlevelcomplete = true;
		Checklevelstatus.Gotoupgradenow = true;
		Shop.Selectclick ();
		Assert.False (Checklevelstatus.Isfromlevelcomplete);
		Engine.Run (1.2f);
		Assert.Equal (Scenenames.Levelselection, Engine.LoadedScene);

		OpenShop ();
		// From the versus page, Select loads the theme scene numbered Themenumber plus one, so 4
		// gives Theme5.
		Versuspage.Showupgradenow = true;
		Selectlevel.Themenumber = 4;
		Browse (0);
		Shop.Selectclick ();
		Assert.False (Versuspage.Showupgradenow);
		Engine.Run (1.2f);
		Assert.Equal ("Theme5", Engine.LoadedScene);
	}

	[Fact]
	public void BackClosesTheShopAndShowsTheSelectedRobot()
	{
		OpenShop ();
		Browse (3);
		Checklevelstatus.Isfromlevelfail = true;
		// Back resets the browsed index, clears the fail flag, shows the menu and hides the shop
		// within 0.8 seconds. It shows robot 0's model, not the browsed robot 3.
		Shop.backBtnClick ();
		Assert.Equal (0, Enablecharacters.Upgragdecharacterindex);
		Assert.False (Checklevelstatus.Isfromlevelfail);
		Assert.True (gameSelection.Instance.gameObject.activeSelf);
		Engine.Run (0.8f);
		Assert.False (Shop.gameObject.activeSelf);
		ChangeRobots cr = GameObject.Find ("ChangeRobots").GetComponent<ChangeRobots> ();
		Assert.True (cr.sMode [0].activeSelf && !cr.sMode [3].activeSelf);
		// On reopening, the second page object slides to x 0 within 0.6 seconds.
		Shop.openPage ();
		Engine.Run (0.6f);
		Assert.Equal (0, Shop.Allobjs [1].transform.localPosition.x, 1);
	}

	[Fact]
	public void AWatchedVideoPaysOnceAndStepsTheRewardTable()
	{
		OpenShop ();
		int shown = RewardedVideoAd.Shown;
		// The second click shows another ad but pays nothing while IsRewardVideoWatched is set,
		// and clearing it allows the next payment. Three paid watches give 600 in all, after which
		// the reward counter is back at 0.
		Shop.Watchvideclickedevent ();
		Shop.Watchvideclickedevent ();
		Assert.Equal (shown + 2, RewardedVideoAd.Shown);
		Assert.Equal (100, storeManager.getGold ());
		Assert.Equal (1, UpgradePage.VideorewardCount);
		PlayerPrefs.SetString (storeManager.IsRewardVideoWatched, "false");
		Shop.Watchvideclickedevent ();
		PlayerPrefs.SetString (storeManager.IsRewardVideoWatched, "false");
		Shop.Watchvideclickedevent ();
		Assert.Equal (600, storeManager.getGold ());
		Assert.Equal (0, UpgradePage.VideorewardCount);
	}

	[Fact]
	public void SharingOwnsTheRobotThreeSecondsLater()
	{
		// Sharing calls NativeShare once. Robot 4 stays locked through 2.9 seconds and is owned by
		// 3.1. It is then selected with Select shown, even though robot 1 was browsed in between.
		OpenShop ();
		Browse (4);
		int shares = NativeShare.Shared.Count;
		Shop.Unlockcharacterthroughshare ();
		Assert.Equal (shares + 1, NativeShare.Shared.Count);
		Engine.Run (2.9f);
		Assert.Equal ('0', Flag (Levelshandler.Charactesunlocked, 4));
		Browse (1);
		Engine.Run (0.2f);
		Assert.Equal ('1', Flag (Levelshandler.Charactesunlocked, 4));
		Assert.True (Shop.Selectbtn.activeSelf);
		Assert.Equal (4, Leveltarget.Playerselected);
	}

	[Fact]
	public void TheUnlockAllOfferHidesWithFourOfTheFirstFiveOwned()
	{
		OpenShop ();
		Assert.True (Shop._Unlockallrobotsbtn.activeSelf);
		storeManager.UnlockRoboChar (1);
		storeManager.UnlockRoboChar (3);
		// After robots 1 and 3 are unlocked, the status check leaves robot 3 selected and the
		// unlock-all button hides.
		Shop.CheckAllRobotsStatus ();
		Assert.Equal (3, Leveltarget.Playerselected);
		Shop.CheckUnlockallRobotsBtn ();
		Assert.False (Shop._Unlockallrobotsbtn.activeSelf);
		Shop.Unlockallrobotspopup.SetActive (true);
		Shop.Closeunlockallrobotspopup ();
		Assert.False (Shop.Unlockallrobotspopup.activeSelf);
	}
}
