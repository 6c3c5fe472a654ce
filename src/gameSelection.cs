/*
 * Drives the main menu's mode selection screen: it shows the gold and diamond counts and the
 * player's name and flag, sends button clicks to other pages or scene loads, and gates
 * multiplayer, tournament and duel war by the stored unlocked level count. Start decides which
 * page to show on entering the scene. It reads one-shot static flags left by other scenes and
 * clears each one as it uses it. The panel slides in through OnEnable and Shownow, and slides out
 * through closePage, which then deactivates it. Static helpers seed default PlayerPrefs keys, read
 * and write per-level star digits, and parse the levels XML.
 */
using UnityEngine;
using System.Collections;
using System.Xml;
using UnityEngine.UI;

public class gameSelection : MonoBehaviour
{
	/// <summary>
	/// Set in Awake to the instance being loaded; other scripts reach the screen through it.
	/// </summary>
	public static gameSelection Instance;
	
	public Image Playerflagimg;
	public Text goldCount;
	public Text diamondsCount;
	/// <summary>
	/// Shownow and closePage only tween the first element; the array length also scales the hide
	/// delay in closePage.
	/// </summary>
	public GameObject[] Allobjs;
	public float[] Pos;
	
	/// <summary>
	/// Scratch strings that Initializedata builds its default flag strings in.
	/// </summary>
	static string Newstr=null;
	static string Newstr1=null;

	public Menucam _menucam;

	public GameObject _Loadingset;
	public GameObject _Dailychallengeset;
	public GameObject _Dialychallengecharset;
	public GameObject _Unlockbtnpopup;
	public GameObject _Lockedpopup;
	public GameObject _Duelwarobj;
	public GameObject _Multiplayerlock;
	public GameObject _Tournamentlock;

	public Button Multiplayerbtn;
	public Button Tournamentbtn;
	
	public Text Playername;
	public Text _Tournnmenttext;
	public Text _Multiplayertext;

	public DailyBonus_BM dailyBonusRef;
	public Checktournament _Checktournamentref;

	/// <summary>
	/// Shared scratch for the star helpers; it holds the last star string read or written.
	/// </summary>
	public static string Tempstr;
	LayerMask _layermaskval;

	/// <summary>
	/// Registers the instance and fills the currency texts before Start runs, and removes a
	/// GameScreen object if one is found. It resets Time.timeScale to 1 because the Invoke delays
	/// in this script count scaled time, and a zero scale would stall them.
	/// </summary>
	void Awake()
	{
		Instance=this;
		setGoldNDiamondCount();

		if(FindObjectOfType<GameScreen>()){
			Destroy(FindObjectOfType<GameScreen>().gameObject);
		}
		Time.timeScale=1;
    }

    
    // Use this for initialization
    void Start () 
	{
		// Start takes one of four routes: a first visit from the title screen, a page requested
		// through the Levelshandler flags, a return from a tournament match, or a normal return.
		// Its early returns skip the daily bonus check and the music start at the end. The stored
		// country index indexes countryFlagImgs directly, so it must be within that array.
		ChangeRobots cr=GameObject.Find ("ChangeRobots").GetComponent<ChangeRobots>();
		Debug.Log("Flag index :::: " + PlayerPrefs.GetInt(storeManager.countryIndex));
		Debug.Log ("versus "+Versuspage.Showupgradenow);
		Playername.text=PlayerPrefs.GetString(storeManager.UserName);
		Playerflagimg.sprite=cr.countryFlagImgs [PlayerPrefs.GetInt (storeManager.countryIndex)];
		
        if(gameConfigs.mee)
		{
			gameConfigs.mee.runActions(gameConfigs.MENU_page,0,0);
		}
        
		CheckAllSounds ();

		// All three conditions must hold. The early return only happens when the promo flag is not
		// "false"; otherwise Start falls through to the checks below, and Checkbuttons runs again.
		if (PlayerPrefs.GetString (storeManager.Showcharhelp) == "true" && PlayerPrefs.GetString (storeManager.IsPreRegistrationPopupshown)!="true" && titleScreen.Isfromtitlescreen) {
			Checkbuttons ();
			Checkduelwarstatus ();
			if (gameConfigs.Showpromocodepopupnow!="false" ) {
				CheckPreregistrationpopup();
				return;
			}
		} 

		// Each page flag is used once: the page opens, the flag is reset so a later visit does not
		// reopen it, and Start returns. If several flags are set, tournament wins over
		// multiplayer, which wins over duel war.
		if(Levelshandler.Istournamentopen)
		{
			tournmentClick();
			Levelshandler.Istournamentopen=false;
			return;
		}
		if(Levelshandler.IsMultiplayeropen)
		{
			Multiplayerclick();
			Levelshandler.IsMultiplayeropen=false;
			return;
		}
		if(Levelshandler.Isduelwaropen)
		{
			Duelwarpageopen();
			Levelshandler.Isduelwaropen=false;
			return;
		}

		// Checkbuttons clears the level-result flags, so they are read first.
		bool Isfromlevel = Checklevelstatus.Isfromlevelcomplete || Checklevelstatus.Isfromlevelfail;
		// The daily bonus check waits one second. The tournament branch, the unlock popups and gem
		// conversion cancel it before it fires.
		Invoke ("CheckDaily", 1);
		if(Selectlevel.Istournamentmatch==false)
		{
			Checkbuttons ();
			Checkduelwarstatus ();
		}
		
		CheckAutogemconversion();
		if(Selectlevel.Istournamentmatch==false)
		{
			// After a finished or failed level, or when Versuspage asks for it, the selection
			// panel slides out and the upgrade page opens with the camera moved to its position.
			if (Isfromlevel || Versuspage.Showupgradenow) {
				
				closePage ();
				UpgradePage.Instance.openPage ();
				_menucam.Setupgradeposition ();
			}
		}
		else
		{
			// On a tournament return, the tournament page reopens unless an upgrade is requested.
			// In that case the upgrade page opens with its selected marker hidden. Both ways the
			// daily check is dropped and this panel closes.
			if(!Versuspage.Showupgradenow)
			{
				tournmentPage.mee.openPage();
				CancelInvoke("CheckDaily");
			}
			else
			{
				Debug.Log ("In choose fighter");
				UpgradePage.Instance.openPage ();
				UpgradePage.Instance._Alreadyselectedobj.gameObject.SetActive(false);
				_menucam.Setupgradeposition ();
				CancelInvoke("CheckDaily");
			}
			closePage();
		}

		_Dialychallengecharset.SetActive(false);
		if(Menusoundmanager.obj)
		{
			Menusoundmanager.obj.Playbgsound();
			Menusoundmanager.obj.Playerambiencesound();
		}
		// Unpauses the AudioListener so the menu sounds started above can be heard.
		AudioListener.pause=false;
	}
	/// <summary>
	/// Runs from the Invoke in Start. The bonus opens only when RCCoins reports a positive amount
	/// and DailyBonus_BM is not yet opened, and that amount becomes the reward text; a result of 50
	/// shows "50".
	/// </summary>
	void CheckDaily()
	{
        Debug.Log(" show "+PlayerPrefs.GetString(storeManager.Showcharhelp)+" Istournament "+Selectlevel.Istournamentmatch+" gameexit ");
			Debug.Log ("-->> CheckCoins "+ RCCoins.CheckDailyCoins () + "  "+DailyBonus_BM.dailyBonusOpened);
			if (RCCoins.CheckDailyCoins () > 0 && DailyBonus_BM.dailyBonusOpened == false )
			{
				dailyBonusRef.Open();
				dailyBonusRef.rewardTxt.text=""+RCCoins.CheckDailyCoins ();
			}
	}
	
	public void setGoldNDiamondCount()
	{
		goldCount.text=storeManager.getGold().ToString();
		diamondsCount.text=storeManager.getDiamond().ToString();
	}

	/// <summary>
	/// Refreshes the counts before activating; activation triggers OnEnable, which schedules the
	/// slide-in.
	/// </summary>
	public void openPage(){
		setGoldNDiamondCount();
		gameObject.SetActive(true);
		
	}

	/// <summary>
	/// Each activation schedules Shownow 0.15 seconds later rather than showing at once.
	/// </summary>
	void OnEnable()
	{
		Invoke("Shownow",0.15f);
	}
	
	/// <summary>
	/// Slides the first panel object to local x 0 in 0.25 seconds, then re-runs the unlock checks
	/// and resets the camera mask. This way the button states reflect any progress made while the
	/// panel was hidden.
	/// </summary>
	void Shownow()
	{
		float tweentime=0.25f;
		iTween.MoveTo(Allobjs[0],iTween.Hash("x",0,"time",tweentime,"delay",0,"easetype","Linear","islocal",true));
		if(Menusoundmanager.obj)
		Menusoundmanager.obj.Buttonsupanimsound();
		Checkbuttons ();
		Checkduelwarstatus ();
		Showcamera ();
	}
	void Hidenow()
	{
		gameObject.SetActive(false);
	}
	/// <summary>
	/// Slides the panel to local x -1000 in 0.1 seconds, then deactivates it through Hidenow after
	/// 0.05 × (Allobjs.Length + 0.1) seconds; with one object that is 0.05 × 1.1 = 0.055 seconds.
	/// The next openPage brings it back through OnEnable.
	/// </summary>
	public void closePage(){
		float temptime=0.05f;
		float tweentime=0.1f;
		iTween.MoveTo(Allobjs[0],iTween.Hash("x",-1000,"time",tweentime,"delay",0,"easetype","Linear","islocal",true));
		Invoke("Hidenow",temptime*(Allobjs.Length+tweentime));
	}

	public void goldBtnClick(){
		Debug.Log("goldBtnClick");
		goldStore.mee.openPage();
		if(Menusoundmanager.obj)
		Menusoundmanager.obj.Buttonsoundplay();
		Buttonsound ();
	}
	public void diamondBtnClick(){
		Debug.Log("diamondBtnClick");
		diamondStore.mee.openPage();
		Buttonsound ();
	}
	public void optionsBtnClick(){
		// An interstitial is requested before the options page opens, and the panel closes 0.1
		// seconds later through Invoke.
		CytarenSdk.Instance.ShowInterstitial();
		Debug.Log("optionsBtnClick");
		optionsPage.mee.openPage();
		Invoke("closePage",0.1f);
		Buttonsound ();
	}
	public void upgradeBtnClick()
	{
		Debug.Log("upgradeBtnClick");
		closePage();
		UpgradePage.Instance.openPage();
		_menucam.Setupgradeposition ();
		Buttonsound ();
		// The help tutorial moves on from this button only at help step 1.
		if(Showcharacterhelp.Obj)
		{
			if(Showcharacterhelp.Obj.Helpcount==1)
			{
				Showcharacterhelp.Obj.Checkallupgradebtns();
				Showcharacterhelp.Obj.Checkhelp();
				Analytics.gua.sendEventHit("Gameselection","Robotbutton",null,-1);
			}
		}
	}
	
    public void MultiplayerBtnClick()
    {		
        MultiplayerPage.mee.openPage();
		closePage();
		Buttonsound ();
		Levelshandler.Isnormallevels = false;
    }


    public void dailyChallengeClick(){
		Debug.Log("dailyChallengeClick");
		storeManager.isMultiPlayer = false;
		_Dailychallengeset.SetActive(true);
		_Dialychallengecharset.SetActive(true);
		closePage();
		Buttonsound ();
		Levelshandler.Isnormallevels = false;
		Analytics.gua.sendEventHit("Gameselection","Dailychallenge","Dailychallengebtnclicked",-1);
	}
	public void tournmentClick(){
		Debug.Log("tournmentClick");
		storeManager.isMultiPlayer = false;
		championshipPage.mee.openPage();
		closePage();
		Buttonsound ();
		Analytics.gua.sendEventHit("Gameselection","Tournamentclicked",null,-1);
	}
	public void Multiplayerclick()
	{	
		storeManager.isMultiPlayer = true;
		_Loadingset.SetActive(true);
		// Random.Range with int arguments excludes the upper bound, so the loaded scene is one of
		// Theme1 to Theme9.
		AsyncLoading.mee.setNLoadLevel("Theme"+UnityEngine.Random.Range(1,10),0.5f);
		Buttonsound ();
		Levelshandler.Isnormallevels = false;

		Analytics.gua.sendEventHit("Gameselection","Multiplayerclicked",null,-1);
	}

	/// <summary>
	/// Clears the versus and tournament flags so that coming back to this scene takes the normal
	/// route in Start. If AsyncLoading exists, it loads level selection after a 1.15 second delay.
	/// The help tutorial moves on here only at step 5.
	/// </summary>
	public void campaignClick(){
		Debug.Log("campaignClick");
		_Loadingset.SetActive(true);
		storeManager.isMultiPlayer = false;


		Versuspage.Showupgradenow = false;
		Selectlevel.Istournamentmatch = false;
		if(AsyncLoading.mee)
		{
			AsyncLoading.mee.setNLoadLevel (Scenenames.Levelselection,1.15f);
		}
		if(Showcharacterhelp.Obj)
		{
			if(Showcharacterhelp.Obj.Helpcount==5)
			{
				Showcharacterhelp.Obj.Checkhelp();
				Analytics.gua.sendEventHit("Gameselection","Levelselectionbuttonclicked",null,-1);
			}
		}
			Buttonsound ();
			
			if(Menusoundmanager.obj)
			{
				Menusoundmanager.obj.Stopmenusound();
			}
	}

	public void dailyRewardClick(){
		dailyRewardPage.mee.openPage();
		Buttonsound ();
	}
	
	public void Showprofilepage()
	{
		if(Profilepage.Obj)
		{
			Profilepage.Obj.gameObject.SetActive(true);
		}
		closePage ();
		Buttonsound ();
	}
	public void Hideprofilepage()
	{
		if(Profilepage.Obj)
		{
			Profilepage.Obj.gameObject.SetActive(false);
		}
	}
	public void CheckAchievements()
	{
		if(AdsManager.mee)
		AdsManager.mee.ShowAchievements ();
		Buttonsound ();
	}
	public void Checkleaderboard()
	{
		if(AdsManager.mee)
		AdsManager.mee.ShowLeaderBoard ();
		Buttonsound ();
	}
	public void Duelwarpageopen()
	{
		// Duel war needs at least 10 unlocked levels; below that the locked popup shows instead.
		// With enough levels but no Duelwarpage.Obj, only the button sound plays.
		if(PlayerPrefs.GetInt(Levelshandler.Levelsunlocked)>=10)
		{
			if(Duelwarpage.Obj)
			{
				Duelwarpage.Obj.Openpage();
				closePage();
				Analytics.gua.sendEventHit("Gameselection","Robowarsclicked",null,-1);
			}
		}
		else
		{
			ShowDuelwarLocked();
			Analytics.gua.sendEventHit("Gameselection","Robowarsclicked","Robowarislocked",-1);
		}
		Buttonsound ();
	}

	/// <summary>
	/// Levels are 1-based and each owns one character of the stored star string, so level 3 writes
	/// index 2: "0000" with 2 stars becomes "0020". Noofstars must be a single digit, since
	/// char.Parse throws on a longer string. levelnumber must fall within the string Initializedata
	/// created. The total star count grows by Noofstars on every call, whatever the level held
	/// before.
	/// </summary>
	public static void Setlevelstarvalue(int levelnumber,int Noofstars)
	{
		Tempstr=PlayerPrefs.GetString(Levelshandler.Levelstarcontainer);
		char[]Tempcha=Tempstr.ToCharArray();
		Tempcha[levelnumber-1] = char.Parse(Noofstars.ToString());
		Tempstr=new string(Tempcha);
		PlayerPrefs.SetString(Levelshandler.Levelstarcontainer,Tempstr);
		PlayerPrefs.SetInt(storeManager.Totalstarscollected,PlayerPrefs.GetInt(storeManager.Totalstarscollected)+Noofstars);
	}
	/// <summary>
	/// Reads one digit back: with "0320", level 2 returns 3. The key must already hold a string
	/// long enough for the level, as Initializedata creates it.
	/// </summary>
	public static int Getlevelstarsvalue(int Levelnumber)
	{
		Tempstr=PlayerPrefs.GetString(Levelshandler.Levelstarcontainer);
		char[]Tempcha=Tempstr.ToCharArray();
		return int.Parse(Tempcha[Levelnumber-1].ToString());
	}

	/// <summary>
	/// Seeds defaults only for keys that are absent, so existing progress is never overwritten and
	/// calling it again has no effect on set keys. Flag strings hold one character per entry; the
	/// star string gets Totalnooflevels zeros.
	/// </summary>
	public static void Initializedata()
	{
		if(!PlayerPrefs.HasKey(Levelshandler.Levelstarcontainer))
		{
			Newstr=string.Empty;
			for(int i=0;i<Levelshandler.Totalnooflevels;i++)
			{
				string tempstr="0";
				Newstr+=tempstr;
				// Writing inside the loop stores each partial string; only the last write, at full
				// length, remains.
				PlayerPrefs.SetString(Levelshandler.Levelstarcontainer,Newstr);
			}
		}

		if(!PlayerPrefs.HasKey(Levelshandler.Charactesunlocked))
		{
			Newstr=string.Empty;
			// 45 character flags; entries 0 and 5 start as "1", so the first ten read
			// "1000010000".
			for(int i=0;i<45;i++)
			{
				string tempstr="0";
				if(i==0 || i==5)
				{
					tempstr="1";
				}
				Newstr+=tempstr;
				PlayerPrefs.SetString(Levelshandler.Charactesunlocked,Newstr);
			}
		}
		
		if(!PlayerPrefs.HasKey(Levelshandler.Characterwaitstatus))
		{
			Newstr1=string.Empty;
			// Holds 45 wait flags, one for each character flag. Entries 0 to 6 start with no wait
			// ("1"), and all others wait after a purchase ("0").
			for(int i=0;i<45;i++)
			{
				string tempstr="0";
				if(i==0 || i==1 || i==2 || i==3 || i==4 || i==5 || i==6)
				{
					tempstr="1";
				}
				Newstr1+=tempstr;
				PlayerPrefs.SetString(Levelshandler.Characterwaitstatus,Newstr1);
			}
		}

        Debug.Log(" str " + PlayerPrefs.GetString(Levelshandler.Charactesunlocked));

        if (!PlayerPrefs.HasKey(Levelshandler.Purchasehealth))
		{
			PlayerPrefs.SetInt (Levelshandler.Purchasehealth, 0);
		}
		if(!PlayerPrefs.HasKey(Levelshandler.Purchaseshield))
		{
			PlayerPrefs.SetInt(Levelshandler.Purchaseshield,0);
		}
		if(!PlayerPrefs.HasKey(Levelshandler.Purchasepowerpunch))
		{
			PlayerPrefs.SetInt(Levelshandler.Purchasepowerpunch,0);
		}
		if(!PlayerPrefs.HasKey(Levelshandler.Levelsunlocked))
		{
			// Level 1 starts unlocked. Checkbuttons compares this count against 4 and 7, and
			// Duelwarpageopen compares it against 10.
			PlayerPrefs.SetInt(Levelshandler.Levelsunlocked,1);
		}
		if(!PlayerPrefs.HasKey(storeManager.Showcharhelp))
		{
			PlayerPrefs.SetString(storeManager.Showcharhelp,"false");
		}

		if(!PlayerPrefs.HasKey(storeManager.Totalmultiplayermatchedplayed))
		{
			PlayerPrefs.SetInt(storeManager.Totalmultiplayermatchedplayed,0);
		}
		if(!PlayerPrefs.HasKey(storeManager.Totalmultiplayermatchewon))
		{
			PlayerPrefs.SetInt(storeManager.Totalmultiplayermatchewon,0);
		}
		if(!PlayerPrefs.HasKey(storeManager.Totaltournamentmatchedplayed))
		{
			PlayerPrefs.SetInt(storeManager.Totaltournamentmatchedplayed,0);
		}
		if(!PlayerPrefs.HasKey(storeManager.Totaltournamentmatcheswon))
		{
			PlayerPrefs.SetInt(storeManager.Totaltournamentmatcheswon,0);
		}
		if(!PlayerPrefs.HasKey(storeManager.Totaltrophieswon))
		{
			PlayerPrefs.SetInt(storeManager.Totaltrophieswon,0);
		}
		if(!PlayerPrefs.HasKey(storeManager.Totalstarscollected))
		{
			PlayerPrefs.SetInt(storeManager.Totalstarscollected,0);
		}
		if(!PlayerPrefs.HasKey(storeManager.Showtutorial))
		{
			PlayerPrefs.SetString(storeManager.Showtutorial,"false");
		}
		if(!PlayerPrefs.HasKey(storeManager.Israted))
		{
			PlayerPrefs.SetString(storeManager.Israted,"false");
		}
		if(!PlayerPrefs.HasKey(storeManager.Selectedcharacterbyuser))
		{
			PlayerPrefs.SetInt(storeManager.Selectedcharacterbyuser,0);
		}
		if(!PlayerPrefs.HasKey(storeManager.Isdiscountpurchased))
		{
			PlayerPrefs.SetString(storeManager.Isdiscountpurchased,"false");
		}
		if(!PlayerPrefs.HasKey(storeManager.Isdiscountpurchasedminipack))
		{
			PlayerPrefs.SetString(storeManager.Isdiscountpurchasedminipack,"false");
		}
        if (!PlayerPrefs.HasKey(storeManager.Multiplayerbuttonstatus))
		{
			PlayerPrefs.SetString(storeManager.Multiplayerbuttonstatus,"false");
		}
		if(!PlayerPrefs.HasKey(storeManager.Tournamentbuttonstatus))
		{
			PlayerPrefs.SetString(storeManager.Tournamentbuttonstatus,"false");
		}
		if(!PlayerPrefs.HasKey(storeManager.Firsttournamentstatus))
		{
			PlayerPrefs.SetString(storeManager.Firsttournamentstatus,"false");
		}
		if(!PlayerPrefs.HasKey(storeManager.Secondtournamentstatus))
		{
			PlayerPrefs.SetString(storeManager.Secondtournamentstatus,"false");
		}
		if(!PlayerPrefs.HasKey(storeManager.Thirdtournamentstatus))
		{
			PlayerPrefs.SetString(storeManager.Thirdtournamentstatus,"false");
		}
		if(!PlayerPrefs.HasKey(storeManager.Fourthtournamentstatus))
		{
			PlayerPrefs.SetString(storeManager.Fourthtournamentstatus,"false");
		}
		if(!PlayerPrefs.HasKey(storeManager.Fifthtournamentstatus))
		{
			PlayerPrefs.SetString(storeManager.Fifthtournamentstatus,"false");
		}
		if(!PlayerPrefs.HasKey(storeManager.FirsttournamentMatchnumber))
		{
			PlayerPrefs.SetInt(storeManager.FirsttournamentMatchnumber,1);
		}
		if(!PlayerPrefs.HasKey(storeManager.SecondtournamentMatchnumber))
		{
			PlayerPrefs.SetInt(storeManager.SecondtournamentMatchnumber,1);
		}
		if(!PlayerPrefs.HasKey(storeManager.ThirdtournamentMatchnumber))
		{
			PlayerPrefs.SetInt(storeManager.ThirdtournamentMatchnumber,1);
		}
		if(!PlayerPrefs.HasKey(storeManager.FourthtournamentMatchnumber))
		{
			PlayerPrefs.SetInt(storeManager.FourthtournamentMatchnumber,1);
		}
		if(!PlayerPrefs.HasKey(storeManager.FifthtournamentMatchnumber))
		{
			PlayerPrefs.SetInt(storeManager.FifthtournamentMatchnumber,1);
		}
		if(!PlayerPrefs.HasKey(storeManager.IsVippackpurchased))
		{
			PlayerPrefs.SetString(storeManager.IsVippackpurchased,"false");
		}
		if(!PlayerPrefs.HasKey(storeManager.IsGallerypackpurchased))
		{
			PlayerPrefs.SetString(storeManager.IsGallerypackpurchased,"false");
		}
		if(!PlayerPrefs.HasKey(storeManager.Isgooglesigned))
		{
			PlayerPrefs.SetString(storeManager.Isgooglesigned,"false");
		}
		if(!PlayerPrefs.HasKey(storeManager.Duelwarbuttonstatus))
		{
			PlayerPrefs.SetString(storeManager.Duelwarbuttonstatus,"false");
		}
		if(!PlayerPrefs.HasKey(storeManager.IsRewardVideoWatched))
		{
			PlayerPrefs.SetString(storeManager.IsRewardVideoWatched,"false");
		}
		if(!PlayerPrefs.HasKey(storeManager.IsPreRegistrationPopupshown))
		{
			PlayerPrefs.SetString(storeManager.IsPreRegistrationPopupshown,"false");
		}
		if(!PlayerPrefs.HasKey(storeManager.Earliergoldvalue))
		{
			PlayerPrefs.SetInt(storeManager.Earliergoldvalue,0);
		}
		if(!PlayerPrefs.HasKey(storeManager.Musicstatus))
		{
			// Music and sound default to "False", which CheckAllSounds reads as not muted.
			PlayerPrefs.SetString(storeManager.Musicstatus,"False");
		}
		if(!PlayerPrefs.HasKey(storeManager.Soundsstatus))
		{
			PlayerPrefs.SetString(storeManager.Soundsstatus,"False");
		}
		if(!PlayerPrefs.HasKey(storeManager.Firsttournamentwincount))
		{
			PlayerPrefs.SetInt(storeManager.Firsttournamentwincount,0);
		}
		if(!PlayerPrefs.HasKey(storeManager.Secondtournamentwincount))
		{
			PlayerPrefs.SetInt(storeManager.Secondtournamentwincount,0);
		}
		if(!PlayerPrefs.HasKey(storeManager.Thirdtournamentwincount))
		{
			PlayerPrefs.SetInt(storeManager.Thirdtournamentwincount,0);
		}
		if(!PlayerPrefs.HasKey(storeManager.Fourthtournamentwincount))
		{
			PlayerPrefs.SetInt(storeManager.Fourthtournamentwincount,0);
		}
		if(!PlayerPrefs.HasKey(storeManager.Fifthtournamentwincount))
		{
			PlayerPrefs.SetInt(storeManager.Fifthtournamentwincount,0);
		}
		if(!PlayerPrefs.HasKey(storeManager.Totalxpvalue))
		{
			PlayerPrefs.SetInt(storeManager.Totalxpvalue,0);
		}

	}
	public void Buttonsound()
	{
		if(Menusoundmanager.obj)
		{
			Menusoundmanager.obj.Buttonsoundplay();
		}
	}
	
	/// <summary>
	/// Because this is an iterator, the body runs only when the enumerator is first advanced, for
	/// example by StartCoroutine, and it finishes in that first step. It parses the Resources text
	/// asset Levelsdata into Selectlevel.xmlDoc, replacing any earlier document. If no such asset
	/// exists, the cast gives null and reading its text throws.
	/// </summary>
	public static IEnumerator loadMissionData()
	{
		TextAsset txtAsset=(TextAsset)Resources.Load("Levelsdata");
		Selectlevel.xmlDoc=new XmlDocument();
		Selectlevel.xmlDoc.LoadXml(txtAsset.text);
		Debug.Log ("Levels Taken from REsouces");
		yield break;
	}

    /// <summary>
    /// The three locked popups share one object and differ only in the index passed to Showtextnow:
    /// 0 for multiplayer, 1 for tournament, 2 for duel war.
    /// </summary>
    public void Showtournament()
    {
        _Lockedpopup.SetActive(true);
        if (_Lockedpopup.GetComponent<Lockedpopup>())
        {
            _Lockedpopup.GetComponent<Lockedpopup>().Showtextnow(1);
        }
        Buttonsound();
    }
	public void ShowDuelwarLocked()
	{
		_Lockedpopup.SetActive(true);
		if(_Lockedpopup.GetComponent<Lockedpopup>())
		{
			_Lockedpopup.GetComponent<Lockedpopup>().Showtextnow(2);
		}
		Buttonsound ();
	}
    public void Showmultiplayer()
    {
        _Lockedpopup.SetActive(true);
        if (_Lockedpopup.GetComponent<Lockedpopup>())
        {
            _Lockedpopup.GetComponent<Lockedpopup>().Showtextnow(0);
        }
        Buttonsound();
    }
	
	public void ShowGameexitset()
	{
	}
	public void QuitYesbtnclicked()
	{
		Application.Quit();
	}
	public void QuitNobtnclicked()
	{
		Application.CancelQuit();
		Buttonsound();
	}

	/// <summary>
	/// Starts from the fully locked look: buttons off, locks on, labels at half alpha. It unlocks
	/// multiplayer at 4 unlocked levels and tournament at 7. The first time each threshold is met,
	/// that mode's stored status flips to "true" and the shared unlock popup is filled for it; if
	/// both are met in one call, the tournament setup is applied last. It also clears the
	/// level-complete and level-fail flags, which Start reads beforehand.
	/// </summary>
	void Checkbuttons()
	{
		Tournamentbtn.interactable=false;
		Multiplayerbtn.interactable=false;
		_Multiplayerlock.SetActive(true);
		_Tournamentlock.SetActive(true);
		// One color copy, taken from the tournament label, is used for both labels. Its alpha is
		// set to 0.5, then raised to 1 for each unlocked mode, so both labels take the tournament
		// label's RGB.
		Color temp=_Tournnmenttext.color;
		temp.a=0.5f;
		_Tournnmenttext.color=temp;
		_Multiplayertext.color=temp;
		if(PlayerPrefs.GetInt(Levelshandler.Levelsunlocked)>=4)
		{
			Multiplayerbtn.interactable=true;
			_Multiplayerlock.SetActive(false);
			temp.a=1;
			_Multiplayertext.color=temp;

			if(PlayerPrefs.GetString(storeManager.Multiplayerbuttonstatus)=="false")
			{
				PlayerPrefs.SetString(storeManager.Multiplayerbuttonstatus,"true");
				_Unlockbtnpopup.SetActive(true);
				if(_Unlockbtnpopup.GetComponent<Enablebuttonpopup>())
				{
					_Unlockbtnpopup.GetComponent<Enablebuttonpopup>()._Tournamentset.SetActive(false);
					_Unlockbtnpopup.GetComponent<Enablebuttonpopup>()._Multiplyerset.SetActive(true);
					_Unlockbtnpopup.GetComponent<Enablebuttonpopup>()._Duelwarset.SetActive(false);
					_Unlockbtnpopup.GetComponent<Enablebuttonpopup>()._Popuptext.text="Unlocked";
					_Unlockbtnpopup.GetComponent<Enablebuttonpopup>()._Buttontext.text="Continue";
					_Unlockbtnpopup.GetComponent<Enablebuttonpopup>()._Unlockedbuttontypetext.text="Multiplayer mode unlocked";
					if(_Unlockbtnpopup.GetComponent<Enablebuttonpopup>()._Unlockedbuttontypetext.GetComponent<setLanguageText>())
					{
						_Unlockbtnpopup.GetComponent<Enablebuttonpopup>()._Unlockedbuttontypetext.GetComponent<setLanguageText>().OnEnable();
					}
				}
				// Cancels the daily bonus check still pending from Start, so it does not open
				// while the unlock popup shows.
				CancelInvoke("CheckDaily");
			}
		}
		if(PlayerPrefs.GetInt(Levelshandler.Levelsunlocked)>=7)
		{
			Tournamentbtn.interactable=true;
			_Tournamentlock.SetActive(false);
			temp.a=1;
			_Tournnmenttext.color=temp;
			if(PlayerPrefs.GetString(storeManager.Tournamentbuttonstatus)=="false")
			{
				PlayerPrefs.SetString(storeManager.Tournamentbuttonstatus,"true");
				_Unlockbtnpopup.SetActive(true);
				if(_Unlockbtnpopup.GetComponent<Enablebuttonpopup>())
				{
					_Unlockbtnpopup.GetComponent<Enablebuttonpopup>()._Tournamentset.SetActive(true);
					_Unlockbtnpopup.GetComponent<Enablebuttonpopup>()._Multiplyerset.SetActive(false);
					_Unlockbtnpopup.GetComponent<Enablebuttonpopup>()._Duelwarset.SetActive(false);
					_Unlockbtnpopup.GetComponent<Enablebuttonpopup>()._Popuptext.text="Unlocked";
					_Unlockbtnpopup.GetComponent<Enablebuttonpopup>()._Buttontext.text="Continue";
					_Unlockbtnpopup.GetComponent<Enablebuttonpopup>()._Unlockedbuttontypetext.text="Tournament mode unlocked";
					if(_Unlockbtnpopup.GetComponent<Enablebuttonpopup>()._Unlockedbuttontypetext.GetComponent<setLanguageText>())
					{
						_Unlockbtnpopup.GetComponent<Enablebuttonpopup>()._Unlockedbuttontypetext.GetComponent<setLanguageText>().OnEnable();
					}
				}
				CancelInvoke("CheckDaily");
			}
		}
		Checklevelstatus.Isfromlevelcomplete=false;
		Checklevelstatus.Isfromlevelfail=false;
	}
	void Checkduelwarstatus()
	{
	}


	/// <summary>
	/// Its only lasting effect is clearing titleScreen.Isfromtitlescreen, so the title screen route
	/// in Start applies to one visit only.
	/// </summary>
	void CheckPreregistrationpopup()
	{
			if(PlayerPrefs.GetString(storeManager.IsPreRegistrationPopupshown)=="false" && titleScreen.Isfromtitlescreen && gameConfigs.Showpromocodepopupnow!="false")
			{

			}
		titleScreen.Isfromtitlescreen=false;
	}

	/// <summary>
	/// Converts the whole diamond balance into gold at 100 gold per diamond, so 3 diamonds add 300
	/// gold, then zeroes the stored diamond total. Nothing is converted when Autogemsconversion.Obj
	/// is absent.
	/// </summary>
	void CheckAutogemconversion()
	{
		if(storeManager.getDiamond()>0)
		{
			Debug.Log ("Exists in autoconversion...");
			if(Autogemsconversion.Obj)
			{
				Autogemsconversion.Obj.gameObject.SetActive(true);
				storeManager.AddGold(storeManager.getDiamond()*100,false);
				PlayerPrefs.SetInt(storeManager.TOTALDIAMONDS,0);
				CancelInvoke("CheckDaily");
			}

		}
	}

	/// <summary>
	/// Any stored value other than "False" counts as muted, including the empty string returned for
	/// an absent key. The static flags are set before the sound manager applies them.
	/// </summary>
	void CheckAllSounds()
	{
		Menusoundmanager.Ismusicmute = false;
		if (PlayerPrefs.GetString (storeManager.Musicstatus) != "False")
			Menusoundmanager.Ismusicmute = true;
		
		Menusoundmanager.Issoundmute = false;
		if (PlayerPrefs.GetString (storeManager.Soundsstatus) != "False")
			Menusoundmanager.Issoundmute = true;
		
		if (Menusoundmanager.obj) {
			Menusoundmanager.obj.Checkmutemusic();
			Menusoundmanager.obj.Checkmutesound();	
		}
	}
	/// <summary>
	/// Renders every layer except 0, 10 and 11: the mask 1 + 1024 + 2048 = 3073 is inverted.
	/// </summary>
	public void Hidecamera()
	{
		_layermaskval = (1 << 0) | (1 << 10) | (1 << 11);
		_layermaskval = ~_layermaskval;
		_menucam.GetComponent<Camera>().cullingMask = _layermaskval;
	}
	/// <summary>
	/// Renders only layers 0, 8, 9, 10, 13 and 14, a mask of 26369. Shownow calls it each time the
	/// panel appears.
	/// </summary>
	public void Showcamera()
	{
		_layermaskval = (1 << 0) | (1 << 8) | (1 << 9) | (1 << 10) | (1 << 13) | (1 << 14);
		_menucam.GetComponent<Camera>().cullingMask = _layermaskval;
	}

}
