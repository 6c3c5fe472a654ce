/*
 * Runs the level-selection screen. Start reads the saved unlocked-level count, gathers every
 * level's Leveldetails from the set containers, numbers and refreshes them, places the robot icon
 * on the newest unlocked level and scrolls the chapter panel to that level's band. Update then
 * moves the panel one band per vertical swipe, easing toward the target in Levelsetpos, which
 * swipes, Start and MoveLevelsetnow all write. The class also shows popups when modes become
 * unlocked, fills the XP tier texts, and loads the menu scene with a static mode flag set.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class Levelshandler : MonoBehaviour {

	/// <summary>
	/// Found in Start from the scene object named ChangeRobots; Start uses its player images for
	/// the character sprite.
	/// </summary>
	ChangeRobots cr;

	public GameObject Parentobj,Unlockalllevelsbtn;
	public GameObject[] Instancesets,Levelsets;
	int Noofsets;
	Vector3 pos;

	/// <summary>
	/// Upper bound for Presentindex in Checknext, so Levelsets needs at least Limitswipe + 1
	/// entries.
	/// </summary>
	public static  int Limitswipe;
	public int Presentindex;

	public static int Showunlockedcount;

	string Newstr;

	public static bool Isnormallevels;


	public List<GameObject> _Alllevelobjs;
	public Scrollbar _scrollbarhorizontal;
	float temp1;

	public GameObject _Roboiconimg;

	public ScrollRect _Scrollrectobj;

	public Image _Charimg;
	public Sprite[] _Allcharimg;

	public Enablebuttonpopup _Enablebuttonpopupref;


	//---------->Dynamic Level Changer<------------------------------------>
	public GameObject[] Newlevelsets;

	/// <summary>
	/// Filled in Start in container order, and entry i is treated as level i + 1, so the robot-icon
	/// indexing depends on this order.
	/// </summary>
	public List<Leveldetails> _Alllevels;

	/// <summary>
	/// Assigned in both Awake and Start, so the newest instance wins.
	/// </summary>
	public static Levelshandler Obj;



	//--------->XP Values<-------------->
	public int [] Levelxps; 

	public static int Assignxpvalue;

	public Text[] Xpstatustexts;

	/// <summary>
	/// Needs at least six slots, one per XP tier, as does Xpstatustexts.
	/// </summary>
	public int[] GetXpvaluesnow; 

	public int Mainlevelnumber = 1;

	public GameObject Unlockalllevelspopup;

	public GameObject Chapterset;
	public int Chapterindex;
	Vector3 Newpos1, Newpos2;
	int Indexnumber;

	public float minPosition;
	public float maxPosition;
	public float diff;

	//------->for modes<---------//----------------------------------

	public static bool Istournamentopen;
	public static bool IsMultiplayeropen;
	public static bool Isduelwaropen;

	public GameObject _Loadingset;

	private int Totalxp;
	private int remainingvalue;

	private Vector3 swipepos1;
	private Vector3 swipepos2;
	private float diffx;
	private float diffy;
	private bool isSwipednow;

	/// <summary>
	/// Static, so it keeps counting CheckallLevelsbtn calls across scene loads.
	/// </summary>
	public static int Levelscount;
	public bool Swipenow = true;

	/// <summary>
	/// The default of 1 is replaced in Start by the saved value, which PlayerPrefs.GetInt returns
	/// as 0 when the key is missing.
	/// </summary>
	public static int Totalunlocked = 1;
	public static int Totalnooflevels = 100;
	/// <summary>
	/// These strings are PlayerPrefs key names; changing one loses the progress saved under the old
	/// key.
	/// </summary>
	public static string Levelsunlocked = "Levelsunlocked";
	public static string Levelstarcontainer = "Levelsstarscontainer";
	public static string Purchaseshield = "Purchaseshield";
	public static string Purchasehealth = "Purchasehealth";
	public static string Purchasepowerpunch = "Purchasepowerpunch";
	public static string Charactesunlocked = "Charactesunlocked";
	public static string Characterwaitstatus = "Characterwaitstatus";
	public static int Levelrewardvalue = 1000;

	void Awake()
	{
		Obj = this;
	}
	void Start () {
		// Looked up by object name, so the scene must hold an object named ChangeRobots with that
		// component.
		cr = GameObject.Find ("ChangeRobots").GetComponent<ChangeRobots> ();

		Totalunlocked = PlayerPrefs.GetInt (Levelsunlocked);
		Selectlevel.Selectedlevelbyuser = Totalunlocked; 

		Selectlevel.Getdatavalues ();
		_Charimg.sprite = cr.playerImgs [Leveltarget.Playerselected];

		Obj = this;

		// Sets without a Levelsdetailscontainer are skipped, and nothing clears _Alllevels first.
		for( int i = 0; i < Newlevelsets.Length; i++)
		{
			if(Newlevelsets[i].GetComponent<Levelsdetailscontainer>())
			{
				for(int j = 0 ; j < Newlevelsets[i].GetComponent<Levelsdetailscontainer>().AllLevelobjs.Length; j++)
				{
					_Alllevels.Add(Newlevelsets[i].GetComponent<Levelsdetailscontainer>().AllLevelobjs[j].GetComponent<Leveldetails>());
				}
			}
		}
		// Every level is reset, but only the first Totalunlocked levels are refreshed with their
		// saved details.
		for( int i = 0; i < _Alllevels.Count; i++)
		{
			_Alllevels[i].CurrentLevelnumber = i+1;
			_Alllevels[i].Resetdetails();
			if(i < Totalunlocked)
			{
				_Alllevels[i].Checkleveldetails();
			}
		}
		Selectlevel.Selectedlevelbyuser = Totalunlocked; 
		if(Menusoundmanager.obj)
		{
			Menusoundmanager.obj.Startlevelselectionsound();
		}
		// After a completed level the icon steps visibly from the previous level; otherwise it
		// jumps quickly. Counts divisible by 5 skip the move, so at 10 unlocked the icon stays
		// where it is.
		if(Checklevelstatus.Isfromlevelcomplete){
			if(Totalunlocked%5 != 0)
			{
				Invoke("Movecharnow",0.2f);
			}

			this.GetComponent<Selectlevel>().Invoke("Selectedlevel",1.5f);
		}
		else
		{
			if(Totalunlocked%5 != 0)
			{
				Invoke("MovecharnowImmediate",0.5f);
			}
			this.GetComponent<Selectlevel>().Invoke("Selectedlevel",0.75f);
		}
	
		// Fifteen levels per chapter band: for example, 20 unlocked falls in 16–30 and gives y =
		// 575. At 15 or fewer the panel keeps its current y.
		Vector3 tempPos = Chapterset.transform.localPosition;
		if(Totalunlocked > 15 && Totalunlocked <= 30)
		{
			tempPos.y = 575f;
		}
		else if(Totalunlocked > 30 && Totalunlocked <= 45)
		{
			tempPos.y = 1127f;
		}
		else if(Totalunlocked > 45 && Totalunlocked <= 60)
		{
			tempPos.y = 1679f;
		}
		else if(Totalunlocked > 60 && Totalunlocked <= 75)
		{
			tempPos.y = 2231f;
		}
		else if(Totalunlocked > 75)
		{
			tempPos.y = 2783f;
		}

		// Keeps Update's target in step with the new position so the lerp doesn't pull the panel
		// back.
		Levelsetpos.y = tempPos.y;
		Chapterset.transform.localPosition = tempPos;
		Invoke("CheckModes",1.5f);
		CheckXpstatus();

		CheckallLevelsbtn ();
	}

	void Checkdetailsnow()
	{
		for(int i = 0; i < _Alllevels.Count; i ++)
		{

		}
	}

	void Update(){
		// A new press resets the swipe origin and sets the target to the panel's current position,
		// so a drag starts from where the panel is.
		if(Input.GetMouseButtonDown(0))
		{
			swipepos2 = Input.mousePosition;
			swipepos1 = swipepos2;
			isSwipednow = false;

			Levelsetpos = Chapterset.transform.localPosition;
		}

		// isSwipednow allows one step per press. For example, a drag of 40 up and 10 right passes
		// the 25-pixel, vertical-dominant test and adds 562.
		if(Input.GetMouseButton(0) && !isSwipednow){
			swipepos2 = Input.mousePosition;
			diffy = swipepos2.y - swipepos1.y;
			diffx = swipepos2.x - swipepos1.x;

			if(Mathf.Abs(diffy) > Mathf.Abs(diffx) && Mathf.Abs(diffy) > 25f){
				if(diffy > 0.0f){
					Debug.Log("Up swipe");
					isSwipednow = true;
					Levelsetpos.y += 562f;
				}
				else{
					Debug.Log("Down swipe");
					isSwipednow = true;
					Levelsetpos.y -= 562f;
				}
			}
		}

		// 0 and 2783 are the first and last band positions used in Start, so swipes cannot move
		// past either end.
		Levelsetpos.y = Mathf.Clamp (Levelsetpos.y,0f,2783f);
		Chapterset.transform.localPosition = Vector3.Lerp(Chapterset.transform.localPosition,Levelsetpos,10*Time.deltaTime);
	}

	/// <summary>
	/// Target position the panel eases toward every frame. It is written by Start, swipes and
	/// MoveLevelsetnow.
	/// </summary>
	private Vector3 Levelsetpos;

	/// <summary>
	/// Sets only the target; Update carries out the movement over the following frames.
	/// </summary>
	public void MoveLevelsetnow(int Value)
	{
		Levelsetpos.y = Value;
	}
	void Movecharnow()
	{
		// With 7 unlocked, the icon snaps to level 6 (index 5), then after 0.25 s tweens to level
		// 7 over 0.5 s.
		if(Totalunlocked > 1)
		{
			Newpos1 = _Alllevels[Totalunlocked - 2].transform.position;
			Newpos2 = _Alllevels[Totalunlocked - 1].transform.position;

			iTween.MoveTo(_Roboiconimg, iTween.Hash("position", Newpos1, "time", 0,"delay",0, "islocal", false,"easetype","Linear"));
			iTween.MoveTo(_Roboiconimg, iTween.Hash("position", Newpos2, "time", 0.5, "delay",0.25,"islocal", false,"easetype","Linear"));

			// The one-second delay lets the 0.75 s move finish before the icon is reparented.
			Invoke("Makeparenow",1f);
		}
		else
		{
			Newpos1 = _Alllevels[0].transform.position;
			iTween.MoveTo(_Roboiconimg, iTween.Hash("position", Newpos1, "time", 0, "islocal", false));

			// With a single level there is no previous level to step from, so the icon is parented
			// at once.
			_Roboiconimg.transform.parent = _Alllevels[0].transform;

		}
	}

	void MovecharnowImmediate()
	{
		if(Totalunlocked > 1)
		{
			Newpos1 = _Alllevels[Totalunlocked - 2].transform.position;
			Newpos2 = _Alllevels[Totalunlocked - 1].transform.position;

			// Same as Movecharnow, but with a single 0.1 s tween straight to the newest level and
			// no step from the previous one.
			iTween.MoveTo(_Roboiconimg, iTween.Hash("position", Newpos2, "time", 0.1, "delay",0, "islocal", false,"easetype","Linear"));

			Invoke("Makeparenow",1f);
		}
		else
		{
			Newpos1 = _Alllevels[0].transform.position;
			iTween.MoveTo(_Roboiconimg, iTween.Hash("position", Newpos1, "time", 0, "islocal", false));

			_Roboiconimg.transform.parent = _Alllevels[0].transform;
			
		}
	}



	void Makeparenow()
	{
		// Parenting to the level object makes the icon scroll with the chapter panel.
		_Roboiconimg.transform.parent = _Alllevels[Totalunlocked - 1].transform;
		Invoke("Setvaluesnow",0.5f);
	}

	void Setvaluesnow()
	{
	}

	void Showset()
	{
	}

	void Makeswipeagain()
	{
		Swipenow = true;
	}


	void Checknext()
	{
 		// Keeps Presentindex within 0..Limitswipe; the current set is hidden before its neighbour
 		// is shown.
 		if(Presentindex < Limitswipe)
		{
			Levelsets[Presentindex].GetComponent<Assingleveldetails>().Hidenow(0);
			Levelsets[Presentindex+1].GetComponent<Assingleveldetails>().Shownow(1);
			Presentindex++;
		}
	}

	void Checkprevious()
	{
		if(Presentindex > 0)
		{
			Levelsets[Presentindex].GetComponent<Assingleveldetails>().Hidenow(1);
			Levelsets[Presentindex-1].GetComponent<Assingleveldetails>().Shownow(0);
			Presentindex--;
		}
	}

	void tweenOnUpdateCallBack2(float value){

		_scrollbarhorizontal.value = value;

	}

	private void CheckModes()
	{
		// Each mode unlocks once: the saved flag is set to "true", so later calls skip it.
		if(PlayerPrefs.GetInt(Levelsunlocked) >= 4 && PlayerPrefs.GetString(storeManager.Multiplayerbuttonstatus) == "false")
		{
			PlayerPrefs.SetString(storeManager.Multiplayerbuttonstatus,"true");

			if(_Enablebuttonpopupref)
			{
				_Enablebuttonpopupref._Tournamentset.SetActive(false);
				_Enablebuttonpopupref._Multiplyerset.SetActive(true);
				_Enablebuttonpopupref._Duelwarset.SetActive(false);
				_Enablebuttonpopupref._Popuptext.text = "Unlocked";
				_Enablebuttonpopupref._Buttontext.text = "Continue";
				_Enablebuttonpopupref._Unlockedbuttontypetext.text = "Multiplayer mode unlocked";
				if(_Enablebuttonpopupref._Unlockedbuttontypetext.GetComponent<setLanguageText>())
				{
					_Enablebuttonpopupref._Unlockedbuttontypetext.GetComponent<setLanguageText>().OnEnable();
				}
			}
		}
		// If both thresholds are met in the same call, this block writes the popup last, so the
		// tournament text is shown.
		if(PlayerPrefs.GetInt(Levelsunlocked) >=7 && PlayerPrefs.GetString(storeManager.Tournamentbuttonstatus) == "false")
		{
			PlayerPrefs.SetString(storeManager.Tournamentbuttonstatus,"true");
			
			if(_Enablebuttonpopupref)
			{
				_Enablebuttonpopupref._Tournamentset.SetActive(true);
				_Enablebuttonpopupref._Multiplyerset.SetActive(false);
				_Enablebuttonpopupref._Duelwarset.SetActive(false);
				_Enablebuttonpopupref._Popuptext.text = "Unlocked";
				_Enablebuttonpopupref._Buttontext.text = "Continue";
				_Enablebuttonpopupref._Unlockedbuttontypetext.text = "Tournament mode unlocked";
				if(_Enablebuttonpopupref._Unlockedbuttontypetext.GetComponent<setLanguageText>())
				{
					_Enablebuttonpopupref._Unlockedbuttontypetext.GetComponent<setLanguageText>().OnEnable();
				}
			}
		}
		Checkduelwarstatus ();
	}

	void Checkduelwarstatus()
	{
	}

	public void Tournamentclick()
	{
		// The flag is static, so it stays set across the scene load started below.
		Istournamentopen = true;
		_Loadingset.SetActive (true);
		if(AsyncLoading.mee)
		{
			AsyncLoading.mee.setNLoadLevel (Scenenames.Menupage, 1.15f);
		}
		Buttonsound ();
	}

	public void Multiplayerclick()
	{
		IsMultiplayeropen = true;
		_Loadingset.SetActive (true);
		if(AsyncLoading.mee)
		{
			AsyncLoading.mee.setNLoadLevel (Scenenames.Menupage, 1.15f);
		}
		Buttonsound ();
	}

	public void Duelwarclick()
	{
		Isduelwaropen = true;
		_Loadingset.SetActive (true);
		if(AsyncLoading.mee)
		{
			AsyncLoading.mee.setNLoadLevel (Scenenames.Menupage, 1.15f);
		}
		Buttonsound ();
	}

	public void Buttonsound()
	{
		if(Menusoundmanager.obj)
		{
			Menusoundmanager.obj.Buttonsoundplay();
		}
	}

	//-------->CheckXpstatus<---------------------------------->

	void CheckXpstatus()
	{
		// Each tier shows saved XP minus the caps of the tiers before it, clamped to its own cap. For
		// example, 400 XP gives 300/300, 100/375 and 0 for the later tiers.
		Totalxp = PlayerPrefs.GetInt (storeManager.Totalxpvalue);

		GetXpvaluesnow[0] = Totalxp;
		GetXpvaluesnow[0] = Mathf.Clamp(GetXpvaluesnow[0],0,300);

		GetXpvaluesnow[1] = Totalxp - 300;
		GetXpvaluesnow[1] = Mathf.Clamp(GetXpvaluesnow[1],0,375);

		GetXpvaluesnow[2] = Totalxp - 675;
		GetXpvaluesnow[2] = Mathf.Clamp(GetXpvaluesnow[2],0,450);
		
		GetXpvaluesnow[3] = Totalxp - 1125;
		GetXpvaluesnow[3] = Mathf.Clamp(GetXpvaluesnow[3],0,525);

		GetXpvaluesnow[4] = Totalxp - 1650;
		GetXpvaluesnow[4] = Mathf.Clamp(GetXpvaluesnow[4],0,600);

		GetXpvaluesnow[5] = Totalxp - 2250;
		GetXpvaluesnow[5] = Mathf.Clamp(GetXpvaluesnow[5],0,675);

		Xpstatustexts [0].text = "" + GetXpvaluesnow[0] + " / " + 300;
		Xpstatustexts [1].text = "" + GetXpvaluesnow[1] + " / " + 375;
		Xpstatustexts [2].text = "" + GetXpvaluesnow[2] + " / " + 450;
		Xpstatustexts [3].text = "" + GetXpvaluesnow[3] + " / " + 525;
		Xpstatustexts [4].text = "" + GetXpvaluesnow[4] + " / " + 600;
		Xpstatustexts [5].text = "" + GetXpvaluesnow[5] + " / " + 675;
	}

	public void CheckallLevelsbtn()
	{
		// Every fourth call while the unlock-all button is active, the count resets and the popup
		// is hidden. From 90 unlocked levels the button is hidden.
		Levelscount++;
		if(PlayerPrefs.GetInt(Levelsunlocked) >= 90)
		{
			Unlockalllevelsbtn.SetActive(false);
		}

		if(Unlockalllevelsbtn.activeSelf && Levelscount >= 4)
		{
			Levelscount = 0;
			Unlockalllevelspopup.SetActive(false);
		}
	}

	public void CloseUnlockalllevelspopup()
	{
		Unlockalllevelspopup.SetActive(false);
	}

	public void CheckAllLevelsStatus()
	{
		// Repeats Start's refresh loop from the saved count, for use after the unlocked count
		// changes.
		Totalunlocked = PlayerPrefs.GetInt (Levelsunlocked);
		for( int i = 0; i < _Alllevels.Count; i++)
		{
			_Alllevels[i].CurrentLevelnumber = i+1;
			_Alllevels[i].Resetdetails();
			if(i < Totalunlocked)
			{
				_Alllevels[i].Checkleveldetails();
			}
		}
	}
}
