/*
 * A stored "false" for the sign-in key becomes "true"; other values stay.
 */
using UnityEngine;

public class CheckGooglesignin : MonoBehaviour {
	
	void Start () {
		if(PlayerPrefs.GetString(storeManager.Isgooglesigned) =="false")
		{
			
			PlayerPrefs.SetString(storeManager.Isgooglesigned,"true");
		}
	}
}
