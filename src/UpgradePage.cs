/*
 * Runs the robot upgrade page: it shows one robot's picture and name, then shows Buy, Select,
 * Skip-timer or Share buttons for it. Which buttons appear depends on two PlayerPrefs strings with
 * one character per robot index, one for unlocked robots and one for wait status ('1' means set).
 * Enablecharacters.Upgragdecharacterindex is the shared "current robot" index that
 * Purchasecharacter and InstanceskipBuybtn read. Showing the page calls openPage, and OnEnable
 * then slides the panels in. closePage slides them out and deactivates the object 0.2 s later.
 * Selectclick saves the choice and picks the next screen or scene from static flags set on other
 * pages.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System;


public class UpgradePage: MonoBehaviour
{
    /// <summary>
    /// Found by object name in Awake. It supplies playerImgs (robot sprites by index) and the
    /// aMode/pMode/dMode object arrays that openPage hides.
    /// </summary>
    private ChangeRobots cr;
	/// <summary>
	/// Allobjs[0] and Allobjs[1] are the two panels tweened in Shownow and closePage.
	/// </summary>
	public GameObject[] Allobjs;
    // Allobjs[1]'s place in the scene; closePage slides it out and Shownow back.
    float Secondpanelx;
    /// <summary>
    /// Assigned in Awake, so the last UpgradePage to wake is the one other code reaches.
    /// </summary>
    public static UpgradePage Instance;

    public GameObject weightBars;
    public GameObject strengthBars;
    public GameObject toughnessBars;
    public GameObject speedBars;
    public GameObject strikeAttackBars;
    public GameObject criticalDamageBars;
    public GameObject shieldBars;

	public GameObject _Alreadyselectedobj;
    public GameObject _Watchvideobtn;
    public GameObject _Unlockallrobotsbtn;
    
    public Text goldCount, diamondsCount;
	public Text Chaptertext;
	public Text Instanceskippricetext;

    public GameObject Buybtn, Selectbtn,Buy_Gembtn,Glowpatchobj,Bgobj,Chapterunlockobj;
	public GameObject Skipbtn;
	public GameObject Skiptimerobj;

    public Menucam _menucam;
    public gameSelection _gameselectionobj;
	/// <summary>
	/// Static robot index the player committed to in Selectclick. CheckAlreadySelectedItem compares
	/// it with _Charnum.
	/// </summary>
	public static int _Selectedcharnumber;
    /// <summary>
    /// _Charnum is set only by Checkcharacterstatus, for a robot that is unlocked and has its wait
    /// flag set.
    /// </summary>
    private int _Charnum,Index;
    private int Levelsunlocked;

    public Text RoboPriceTxt,Robogempricetext,Assignrewardtext;
    public Image Selectedclickedcharimg;
	public Text _Roboname;
    public string[] Nameofrobots;
    /// <summary>
    /// Per-robot share flags. Checkcharacterstatus shows the share button when the value is above
    /// 0, but CheckShareunlocklist only lists robots whose value is exactly 1.
    /// </summary>
    public int[] Sharestatus;

    /// <summary>
    /// Gold price by robot index, 45 entries. Purchasecharacter needs both this and
    /// RoboCost_Diamond at the same index; for index 2 that is 4000 gold and 4000 diamonds.
    /// </summary>
    public int[] RoboCost = new int[]{0,  2000, 4000, 10000, 18000, 25000, 40000, 50000, 60000, 75000,
        85000, 100000, 150000, 200000, 250000, 300000, 350000, 400000, 450000, 500000,
        550000, 600000, 650000, 700000, 750000, 800000, 850000, 900000, 950000, 1000000,
        1050000, 1100000, 1150000, 1200000, 1250000, 1300000, 1350000, 1400000, 1450000, 1500000, 1550000, 1600000, 1650000, 1700000, 1750000 };
    /// <summary>
    /// A value above 0 also makes Checkcharacterstatus show the gem buy button.
    /// </summary>
    public int[] RoboCost_Diamond = new int[] { 0, 2000, 4000, 10000, 18000, 25000, 40000, 50000, 60000, 75000,
        85000, 100000, 150000, 200000, 250000, 300000, 350000, 400000, 450000, 500000,
        550000, 600000, 650000, 700000, 750000, 800000, 850000, 900000, 950000, 1000000,
        1050000, 1100000, 1150000, 1200000, 1250000, 1300000, 1350000, 1400000, 1450000, 1500000, 1550000, 1600000, 1650000, 1700000, 1750000 };

    public GameObject _Roboprefab,_Roboparentobj;
    public GameObject Sharebtnobj;
    /// <summary>
    /// Rebuilt together by CheckShareunlocklist, so entry k of Robonames is the name of robot index
    /// Shareandunlockrobotslist[k].
    /// </summary>
    public static List<int> Shareandunlockrobotslist = new List<int>();
    public static List<string> Robonames = new List<string>();
    public GameObject Unlockallrobotspopup;
    /// <summary>
    /// Indexed by VideorewardCount, which AssignVideoReward cycles back to 0 after the last entry.
    /// </summary>
    public int[] Videorewardamount;
    /// <summary>
    /// Gold cost by robot index to end a robot's wait early, read by InstanceskipBuybtn and shown
    /// on the skip price text.
    /// </summary>
    public int[] Instanceupgradecost;
	/// <summary>
	/// Minutes by robot index, handed to Skiptimer.TimerinMins.
	/// </summary>
	public int[] Skiptimervalues;
    /// <summary>
    /// Static, so the reward step carries over between page activations within a run but is not
    /// saved to PlayerPrefs.
    /// </summary>
    public static int VideorewardCount = 0;
    /// <summary>
    /// Incremented on each CheckUnlockallRobotsBtn call and reset there after reaching 4.
    /// </summary>
    public static int Upgradecount = 0;

    void Awake()
    {
        cr = GameObject.Find("ChangeRobots").GetComponent<ChangeRobots>();
        Instance = this;
        Secondpanelx = Allobjs[1].transform.localPosition.x;
        int count = 1;
        // Renames the children "Robo 1", "Robo 2", … in hierarchy order and gives child n the
        // sprite playerImgs[n-1]. Every child needs an "Image" child, and playerImgs must hold at
        // least as many sprites as there are children.
        foreach (Transform tra in _Roboparentobj.transform)
        {
            tra.name = "Robo " + count;
            if (tra.Find("Image").GetComponent<Image>())
            {
                tra.Find("Image").GetComponent<Image>().sprite = cr.playerImgs[count - 1];
            }
            count++;
        }

       Glowpatchobj.SetActive(false);
        CheckShareunlocklist();
        storeManager.UnlockRoboChar(2);
        // The preview starts on index 3. CancelInvoke comes first so only one Makeitnow call is
        // pending, 0.7 s later.
        Enablecharacters.Upgragdecharacterindex = 3;
        Enablecharacters.obj.CancelInvoke("Makeitnow");
        Enablecharacters.obj.Invoke("Makeitnow", 0.7f);
		Closeunlockallrobotspopup ();
        // The page hides itself after setup, so OnEnable, and with it the slide-in, runs on each
        // later openPage.
        gameObject.SetActive(false);
    }

    public void openPage()
    {
        // Hides the first five entries of each mode array, so each array needs at least five
        // objects.
        for (int i = 0; i < 5; i++)
        {
            cr.aMode[i].SetActive(false);
            cr.pMode[i].SetActive(false);
            cr.dMode[i].SetActive(false);
        }              
        gameObject.SetActive(true);
        setGoldNDiamondCount();
        if (Menusoundmanager.obj)
        {
            Menusoundmanager.obj.Pagepopupsound();
        }
        _Alreadyselectedobj.SetActive(false);
        Sharebtnobj.SetActive(false);
        _Watchvideobtn.SetActive(false);
        // The reward amount text is filled only when the video has not been watched, the help flag
        // is "true" and the config's Showvideostatus is "true". The watch button itself stays
        // hidden here.
        if (PlayerPrefs.GetString(storeManager.IsRewardVideoWatched) == "false" && PlayerPrefs.GetString(storeManager.Showcharhelp) == "true")
        {
            if (gameConfigs.mee && gameConfigs.mee.Showvideostatus == "true")
            {
                Assignrewardtext.text = "" + Videorewardamount[VideorewardCount];
            }
        }

        Glowpatchobj.SetActive(true);
        Bgobj.SetActive(false);
		gameSelection.Instance.Hidecamera ();
        // Runs before UpdatePageStatus, so every page open advances Upgradecount.
        CheckUnlockallRobotsBtn();
        UpdatePageStatus();
    }

    public void setGoldNDiamondCount()
    {
        goldCount.text = (storeManager.getGold()).ToString();
        diamondsCount.text = storeManager.getDiamond().ToString();
    }

    public void backBtnClick()
    {
        closePage();
        gameSelection.Instance.openPage();
        _menucam.Resetposition();
        // Returns the menu preview to the robot the player actually selected, not the one last
        // browsed here.
        Enablecharacters.Upgragdecharacterindex = _Selectedcharnumber;
        if (Enablecharacters.obj.Chareffect)
        {
            Enablecharacters.obj.Chareffect.SetActive(true);
        }
        Enablecharacters.obj.CancelInvoke("Makeitnow");
        Enablecharacters.obj.Invoke("Makeitnow", 0.7f);
        Buttonsound();
        // Clearing both flags makes the next Selectclick take the plain return-to-menu route.
        Checklevelstatus.Isfromlevelcomplete = false;
        Checklevelstatus.Isfromlevelfail = false;
    }

    public void Selectclick()
    {        
        // Saves whichever robot Checkcharacterstatus last accepted as unlocked and ready.
        _Selectedcharnumber = _Charnum;     
        PlayerPrefs.SetInt(storeManager.Selectedcharacterbyuser, _Selectedcharnumber);
        closePage();

        // There are three routes. A pending versus flow loads the tournament flow or the theme
        // scene. A visit that is not from a level result returns to the game selection menu. A
        // visit from a level result loads the theme scene or level selection. With Themenumber 0,
        // the theme scene is "Theme1".
        if (Versuspage.Showupgradenow == true)
        {
            gameSelection.Instance._Loadingset.SetActive(true);
            
            if (Selectlevel.Istournamentmatch == true)
            {
                Debug.Log("Is tournament");
                if (Checktournament.Obj)
                {
                    Debug.Log("Checktournament.Obj");
                    Checktournament.Obj.Gotoupgradepagefromupgrade();
                }
            }
            else
            {
                if (AsyncLoading.mee)
                    AsyncLoading.mee.setNLoadLevel("Theme" + (Selectlevel.Themenumber + 1), 1.15f);
            }
            Versuspage.Showupgradenow = false;
            // This route returns before Buttonsound, so no click sound plays for it.
            return;
        }
        else
        {
            if (Checklevelstatus.Isfromlevelcomplete == false && Checklevelstatus.Isfromlevelfail == false)
            {
                _gameselectionobj.gameObject.SetActive(true);
                _gameselectionobj._menucam.Resetposition();

                if (Showcharacterhelp.Obj)
                {
                    
                    if (Showcharacterhelp.Obj.Helpcount == 4)
                    {
                        Showcharacterhelp.Obj.Checkhelp();
                        Analytics.gua.sendEventHit("Upgradepage", "Selectbuttonclicked");
                    }
                }
            }
            else
            {
                Checklevelstatus.Isfromlevelcomplete = false;
                Checklevelstatus.Isfromlevelfail = false;
                gameSelection.Instance._Loadingset.SetActive(true);

                // Gotoupgradenow decides between replaying the theme scene and going back to level
                // selection.
                if (Checklevelstatus.Gotoupgradenow == false)
                {
                    Checklevelstatus.Gotoupgradenow = false;

                    if (AsyncLoading.mee)
                        AsyncLoading.mee.setNLoadLevel("Theme" + (Selectlevel.Themenumber + 1), 1.15f);
                }
                else
                {
                    if (AsyncLoading.mee)
                        AsyncLoading.mee.setNLoadLevel(Scenenames.Levelselection, 1.15f);
                }
            }
        }
        Buttonsound();
    }

    public void Purchasecharacter()
    {   
        Debug.Log("Enable char index is ::::: "+ Enablecharacters.Upgragdecharacterindex);
        // Both currencies must cover the price at the current index. Otherwise the player is sent
        // to the gold store and nothing is deducted.
        if (storeManager.getGold() >= RoboCost[Enablecharacters.Upgragdecharacterindex] && storeManager.getDiamond() >= RoboCost_Diamond[Enablecharacters.Upgragdecharacterindex])
        {
            storeManager.Deductgold(RoboCost[Enablecharacters.Upgragdecharacterindex]);
            storeManager.Deductdiamond(RoboCost_Diamond[Enablecharacters.Upgragdecharacterindex]);

            Buybtn.SetActive(false);
            Buy_Gembtn.SetActive(false);
            Selectbtn.SetActive(false);
            Sharebtnobj.SetActive(false);


            // The unlock is recorded before the wait check, so a robot whose wait flag is not yet
            // set gets the skip timer instead of Select.
            storeManager.UnlockRoboChar(Enablecharacters.Upgragdecharacterindex);
            if (GetCharacterWaitstatusNow(Enablecharacters.Upgragdecharacterindex) == false)
            {
				// The timer is told which robot it counts down for and for how many minutes, taken
				// from Skiptimervalues at the same index.
				if(Skiptimerobj.GetComponent<Skiptimer>())
				{
					Skiptimerobj.GetComponent<Skiptimer>().Assignvalue = Enablecharacters.Upgragdecharacterindex;
					Skiptimerobj.GetComponent<Skiptimer>().TimerinMins = Skiptimervalues[Enablecharacters.Upgragdecharacterindex];
				}
                Skipbtn.SetActive(true );
				Instanceskippricetext.text = "" + Instanceupgradecost[Enablecharacters.Upgragdecharacterindex];
				Skiptimerobj.SetActive (true);
                _Alreadyselectedobj.SetActive(false);
                _Watchvideobtn.SetActive(false);
                Debug.Log("Exists in skip now....");
                setGoldNDiamondCount();
                return;
            }
            Selectbtn.SetActive(true);
            setGoldNDiamondCount();
            // Refreshes the page for the bought robot, which also sets _Charnum and the
            // player-mode values.
            Checkcharacterstatus(Enablecharacters.Upgragdecharacterindex);
            if (Showcharacterhelp.Obj)
            {
                if (Showcharacterhelp.Obj.Helpcount == 3)
                {
                    Showcharacterhelp.Obj.Checkhelp();
                    Analytics.gua.sendEventHit("Upgradepage", "Buybuttonclicked");
                }
            }

            Analytics.gua.sendEventHit("Upgradepage", "Robotnumber" + (Enablecharacters.Upgragdecharacterindex + 1),
                "Successfullypurchased");
        }
        else
        {
            Debug.Log("App link...");
            goldStore.mee.Buygoldnow(13);
        }
        Buttonsound();
    }

    public void Checkcharacterstatus(int Number)
    {
        // Every button is hidden first, so each branch below only turns on what applies to this
        // robot.
        Buybtn.SetActive(false);
		Buy_Gembtn.SetActive(false);
        Selectbtn.SetActive(false);
        Chapterunlockobj.SetActive(false);
		Skipbtn.SetActive (false);
		Skiptimerobj.SetActive(false);
        Sharebtnobj.SetActive(false);
        Selectedclickedcharimg.sprite = cr.playerImgs[Number];
        _Roboname.text = Nameofrobots[Number];

        Debug.Log("Exist in herer ........" + Levelsunlocked);
        Levelsunlocked = PlayerPrefs.GetInt(Levelshandler.Levelsunlocked);
        string getcharstatusnow = PlayerPrefs.GetString(Levelshandler.Charactesunlocked);
        // The unlock string must be longer than Number and hold a digit at that position, or
        // int.Parse or the index will throw.
        char[] charresult = getcharstatusnow.ToCharArray();

        if (int.Parse(charresult[Number].ToString()) == 1)
        {
            // Unlocked but with the wait flag unset: show the skip timer and its price, and return
            // before Select is offered.
            if (GetCharacterWaitstatusNow(Number) == false)
            {
                if (Skiptimerobj.GetComponent<Skiptimer>())
                {
                    Skiptimerobj.GetComponent<Skiptimer>().Assignvalue = Number;
                    Skiptimerobj.GetComponent<Skiptimer>().TimerinMins = Skiptimervalues[Number];
                }

                Skipbtn.SetActive(true);
				Instanceskippricetext.text = "" + Instanceupgradecost[Number];
                Skiptimerobj.SetActive(true);
                Debug.Log("Exists in skip now....");
                _Alreadyselectedobj.SetActive(false);
                _Watchvideobtn.SetActive(false);
                Sharebtnobj.SetActive(false);
                return;
            }
            Selectbtn.SetActive(true);

            // The robot index picks one of three player modes by remainder; for example, robot 4
            // gives mode 1.
            Leveltarget.Playermode = (Number % 3);
            Leveltarget.Playerselected = Enablecharacters.obj.str[Number];
            _Charnum = Number;
            CheckAlreadySelectedItem();
        }
        else
        {
            Buybtn.SetActive(true);
            // The gem button and the share button are added only for robots that have a diamond
            // price or share status.
            if (RoboCost_Diamond[Number] > 0)
            {
                Buy_Gembtn.SetActive(true);
            }
            if (Sharestatus[Number] > 0)
            {
                Sharebtnobj.SetActive(true);
            }
			RoboPriceTxt.text = RoboCost[Number].ToString();
			Robogempricetext.text = RoboCost_Diamond[Number].ToString();
            _Alreadyselectedobj.SetActive(false);

        }
    }

	public void InstanceskipBuybtn()
	{
		// Only gold is checked. Skiptimer.CheckUnlockNow runs before the cost is deducted.
		if(storeManager.getGold()>=Instanceupgradecost[Enablecharacters.Upgragdecharacterindex])
		{
			Skiptimerobj.GetComponent <Skiptimer>().CheckUnlockNow ();
			storeManager.Deductgold(Instanceupgradecost[Enablecharacters.Upgragdecharacterindex]);
			setGoldNDiamondCount();
		}
		else
		{
			goldStore.mee.Buygoldnow (13);
		}
	}


    /// <summary>
    /// Uses the same parse as Checkcharacterstatus to return a robot's unlock flag without touching
    /// the UI.
    /// </summary>
    public bool Upgradecharacterstatus(int Number)
    {
        string getcharstatusnow = PlayerPrefs.GetString(Levelshandler.Charactesunlocked);
        char[] charresult = getcharstatusnow.ToCharArray();
        return (int.Parse(charresult[Number].ToString()) == 1);
    }
    
    public void MoveStatusBar()
    {       
    }

    void OnEnable()
    {
        // Cancelling first keeps a single pending Shownow if the page is enabled twice within 0.15
        // s.
        CancelInvoke("Shownow");
        Invoke("Shownow", 0.15f);
    }

    void Shownow()
    {
        // Slides the first panel to local x -50 and the second back to its Awake position over
        // 0.25 s, after a 0.1 s delay.
        iTween.MoveTo(Allobjs[0], iTween.Hash("x", -50, "time", 0.25,
                                  "delay", 0.1, "easetype", "easeoutexpo", "islocal", true));
        iTween.MoveTo(Allobjs[1], iTween.Hash("x", Secondpanelx, "time", 0.25,
                                  "delay", 0.1, "easetype", "easeoutexpo", "islocal", true));
        // Refreshes the picture and name from the shared index, because it may have changed while
        // the page was hidden.
        Selectedclickedcharimg.sprite = cr.playerImgs[Enablecharacters.Upgragdecharacterindex];
        _Roboname.text = Nameofrobots[Enablecharacters.Upgragdecharacterindex];
    }

    /// <summary>
    /// Called 0.2 s after closePage, once both 0.1 s tweens (delayed 0.05 s) have finished, so the
    /// slide-out is visible before deactivation.
    /// </summary>
    void Hidenow()
    {
        gameObject.SetActive(false);
        Glowpatchobj.SetActive(false);
		gameSelection.Instance.Showcamera ();
    }

    public void closePage()
    {
        iTween.MoveTo(Allobjs[0], iTween.Hash("x", -1200, "time", 0.1,
                                              "delay", 0.05, "easetype", "easeoutexpo", "islocal", true));
        iTween.MoveTo(Allobjs[1], iTween.Hash("x", 1200, "time", 0.1,
                                              "delay", 0.05, "easetype", "easeoutexpo", "islocal", true));
        Invoke("Hidenow", 0.2f);
         Bgobj.SetActive(true);
        // Rebuilds the share lists, since purchases or shares on this page may have unlocked
        // robots.
        CheckShareunlocklist();
    }

    void Buttonsound()
    {
        if (Menusoundmanager.obj)
        {
            Menusoundmanager.obj.Buttonsoundplay();
        }
    }
    

    #region Backcontrol
    public void UpdatePageStatus()
    {
        Debug.Log("-- UpdatePageStatus " + BackNavController.pageNavigationStr);
        // Removing before adding keeps checkBack subscribed only once, however often the page
        // opens.
        BackNavController.backfunctionEvent -= checkBack;
        BackNavController.backfunctionEvent += checkBack;

        // Adds "_" plus this object's name to the navigation string only when that name is not
        // already in it.
        if (!BackNavController.pageNavigationStr.Contains("" + this.name))
        {
            BackNavController.pageNavigationStr += "_" + this.name;
            BackNavController.Instance.Checklist(this.gameObject);

            Debug.Log(" add this Name " + this.name);
        }

        Debug.Log("-- After Updating Status " + BackNavController.pageNavigationStr);
    }

    void backClose()
    {
        // Back handling goes through the same path as the on-screen back button.
        backBtnClick();
    }

    void checkBack()
    {
        if (gameObject.activeSelf)
        {
        }
    }
    #endregion

	void CheckAlreadySelectedItem()
	{
		Debug.Log ("_char "+_Charnum + " up[gradeindex "+Enablecharacters.Upgragdecharacterindex + " selected "+_Selectedcharnumber);
		// Shows the "already selected" marker only when the robot shown is the one saved by
		// Selectclick.
		if (_Charnum==_Selectedcharnumber) 
		{
			_Alreadyselectedobj.SetActive (true);
		} 
		else
		{
			_Alreadyselectedobj.SetActive (false);
		}
	}
    #region Instance upgrade methods
    /// <summary>
    /// Returns the one-based position of the last '1' in the unlock string: "11010" gives 4, and a
    /// string with no '1' gives 0.
    /// </summary>
    public int GetHighestUpgradeUnlocked()
    {
        int mycount = 0;
        string getcharstatusnow = PlayerPrefs.GetString(Levelshandler.Charactesunlocked);
        char[] charresult = getcharstatusnow.ToCharArray();
        for (int i = 0; i < charresult.Length; i++)
        {
            if (charresult[i] == '1')
            {
                mycount = i + 1;
            }
        }
        return mycount;

    }

    /// <summary>
    /// Reads the wait-status string the same way as the unlock string; '1' at Number returns true.
    /// </summary>
    public bool GetCharacterWaitstatusNow(int Number)
    {
        Debug.Log("Number is " + Number);
        string getcharstatusnow = PlayerPrefs.GetString(Levelshandler.Characterwaitstatus);
        char[] charresult = getcharstatusnow.ToCharArray();
        return (int.Parse(charresult[Number].ToString()) == 1);
    }

    /// <summary>
    /// Sets only the character at index to '1', so the stored string must already be at least
    /// index+1 characters long.
    /// </summary>
    public static void SetCharacterWaitStatus(int index = 0)
    {
        string str = PlayerPrefs.GetString (Levelshandler.Characterwaitstatus);
        char[] temp = str.ToCharArray ();
        temp [index] = '1';
        str = new string (temp);
        PlayerPrefs.SetString(Levelshandler.Characterwaitstatus, str);
    }   


    public void Watchvideclickedevent()
    {
        if (GoogleMobileAdsDemoScript.mee)
        {
            // The reward type is set before the video is requested so the ad script knows which
            // reward to grant.
            GoogleMobileAdsDemoScript.mee._rewardtype = GoogleMobileAdsDemoScript.Rewardtype.Reward;
            GoogleMobileAdsDemoScript.mee.ShowRewardBasedVideo();
            Analytics.gua.sendEventHit("Upgradepage", "Videobtnclicked", "Showingvideo.");
        }
    }

    public void AssignVideoReward()
    {
        // Grants gold only while the watched flag is "false" and then sets it to "true", so repeat
        // calls do nothing until something resets the flag.
        if (PlayerPrefs.GetString(storeManager.IsRewardVideoWatched) == "false")
        {
            storeManager.AddGold(Videorewardamount[VideorewardCount],false);
            PlayerPrefs.SetString(storeManager.IsRewardVideoWatched, "true");
            if (goldStore.mee)
            {
                goldStore.mee.setGoldNDiamondCount();
            }
            // Advances the reward step and wraps it: with three amounts, the steps go 0, 1, 2, 0.
            if (VideorewardCount < Videorewardamount.Length - 1)
            {
                VideorewardCount++;
            }
            else
            {
                VideorewardCount = 0;
            }
            _Watchvideobtn.SetActive(false);
        }
    }

    public void Unlockcharacterthroughshare()
    {
        gameConfigs.ShareNative300Games();
        // The index is captured now because Unlocknow runs 3 s later, when the shared index may
        // point elsewhere.
        Shareunlockindex = Enablecharacters.Upgragdecharacterindex;
        Sharebtnobj.SetActive(false);
        CancelInvoke("Unlocknow");
        Invoke("Unlocknow", 3f);
    }

    /// <summary>
    /// Reapplies the wait flag before unlocking, so a robot unlocked by sharing goes straight to
    /// Select without the skip timer. Uses Shareunlockindex, not the current index, in case the
    /// player browses another robot during the 3 s delay.
    /// </summary>
    void Unlocknow()
    {
        SetCharacterWaitStatus(Shareunlockindex);
        storeManager.UnlockRoboChar(Shareunlockindex);
        Checkcharacterstatus(Shareunlockindex);
    }

    void CheckShareunlocklist()
    {
        Robonames.Clear();
        Shareandunlockrobotslist.Clear();        

        // Lists robots with share status exactly 1 that are still locked. For example, Sharestatus
        // {0,1,1} with robot 1 unlocked yields only robot 2.
        for (int i = 0; i < Sharestatus.Length; i++)
        {
            if (Sharestatus[i] == 1 && Upgradecharacterstatus(i) == false)
            {
                Shareandunlockrobotslist.Add(i);
                Robonames.Add(Nameofrobots[i]);
            }
        }
    }

    int Shareunlockindex;

    public void CheckUnlockallRobotsBtn()
    {

        string getcharstatusnow = PlayerPrefs.GetString(Levelshandler.Charactesunlocked);
        char[] charresult = getcharstatusnow.ToCharArray();
        int count = 0;
        // Counts unlocked robots among the first five only; with four or more, the unlock-all
        // button is hidden.
        for (int i = 0; i < 5; i++)
        {
            if (charresult[i] == '1')
            {
                count++;
            }
        }
        if (count >= 4)
        {
            _Unlockallrobotsbtn.SetActive(false);
        }
        Upgradecount++;
        Unlockallrobotspopup.SetActive(false);
        // The popup ends hidden on every path. The only effect here is that Upgradecount resets to
        // 0 when the button is still showing and the count has reached 4.
        if (_Unlockallrobotsbtn.activeSelf && Upgradecount >= 4)
        {
            Unlockallrobotspopup.SetActive(false);
            Upgradecount = 0;
        }
    } 


    public void CheckAllRobotsStatus()
    {
        // Runs through robots 0 to 4 in order, so the page ends up showing robot 4's state.
        for (int i = 0; i < 5; i++)
        {
            Checkcharacterstatus(i);
        }
    }

    public void Closeunlockallrobotspopup()
    {
        // Also called from Awake, so the popup starts closed.
        Unlockallrobotspopup.SetActive(false);
    }

    #endregion
}
