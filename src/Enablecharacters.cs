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
