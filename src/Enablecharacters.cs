using UnityEngine;

/// <summary>
/// The robot shown in the shop: str maps each robot index to the fighter it plays as
/// (Leveltarget.Playerselected), whose model of ChangeRobots' shop set is shown.
/// </summary>
public class Enablecharacters : MonoBehaviour {

	public static Enablecharacters obj;
	public static int Upgragdecharacterindex;
	public GameObject Chareffect;
	public int[] str;

	void Awake () {
		obj = this;
		// The robot chosen in an earlier run is the selected one and the fighter again.
		UpgradePage._Selectedcharnumber = PlayerPrefs.GetInt (storeManager.Selectedcharacterbyuser);
		Leveltarget.Playerselected = str [UpgradePage._Selectedcharnumber];
	}

	/// <summary>
	/// A robot button of the shop: shows the robot at Index.
	/// </summary>
	public void Robotclicked(int Index)
	{
		Upgragdecharacterindex = Index;
		Makeitnow ();
	}

	/// <summary>
	/// Shows the model of the robot at Upgragdecharacterindex and its status in the shop.
	/// </summary>
	public void Makeitnow()
	{
		ChangeRobots cr = GameObject.Find ("ChangeRobots").GetComponent<ChangeRobots> ();
		for(int i = 0; i < cr.sMode.Length; i++)
		{
			cr.sMode [i].SetActive (i == str [Upgragdecharacterindex] % cr.sMode.Length);
		}
		if(UpgradePage.Instance)
		{
			UpgradePage.Instance.Checkcharacterstatus (Upgragdecharacterindex);
		}
	}
}
