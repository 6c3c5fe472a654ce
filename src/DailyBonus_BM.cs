using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The daily bonus popup. It opens once a run; collecting adds the day's coins.
/// </summary>
public class DailyBonus_BM : MonoBehaviour {

	public static bool dailyBonusOpened;
	public Text rewardTxt;

	public void Open()
	{
		dailyBonusOpened = true;
		gameObject.SetActive (true);
	}

	public void Collect()
	{
		RCCoins.Collectcoins ();
		if(gameSelection.Instance)
		{
			gameSelection.Instance.setGoldNDiamondCount ();
		}
		gameObject.SetActive (false);
	}
}
