/*
 * Handles an entered promo code. "Game" or "Thank you" grant the configured gold once, tracked by
 * the IsPromocodeUsed preference. Three fixed codes grant gold, unlock levels or unlock
 * characters, and codes containing "unlocklevels" unlock a given count of levels.
 */
using UnityEngine;

public class CheckPromocodeReward : MonoBehaviour {


	// Use this for initialization
	void Start () {
		
	}
	
	public void onPromoCodeCallBack(string code)
	{

		// Matching ignores spaces and case, so "thankyou" and "THANK YOU" also qualify.
		if(isEqualAtAnyCost(code, "Game") == 0 || isEqualAtAnyCost(code, "Thank you") == 0)
		{
			// An empty IsPromocodeUsed means the reward has not been claimed yet; it is set to
			// "Used" below so a second entry only shows a toast.
			if(string.IsNullOrEmpty(PlayerPrefs.GetString("IsPromocodeUsed", "")))
			{
				storeManager.AddGold(gameConfigs.Promocoderewardvalue, false);

				if(Promocodepopup.Obj)
				{
					Promocodepopup.Obj.Yesbtnclicked();
				}

				if(goldStore.mee)
				{
					goldStore.mee.setGoldNDiamondCount();
					
				}

				Debug.Log("Added Gems on Promo....");
				
				PlayerPrefs.SetString("IsPromocodeUsed", "Used");

				PlayerPrefs.SetString(storeManager.IsPreRegistrationPopupshown,"true");
				
				if(Toast.Instance)
				{
					Toast.Instance.showToastMessage("Successfully Promo Code activated..!", 1);
				}
			}
			else
			{
				if(Toast.Instance)
				{
					Toast.Instance.showToastMessage("Thank You Promo Code already used..!", 1);
				}
			}
			
		}
		else if (isEqualAtAnyCost (code,"timuzcoins150") != 0 && isEqualAtAnyCost (code,"timuzlevels150") != 0 && isEqualAtAnyCost (code,"timuzrobots150") != 0)
		{
			if(Toast.Instance)
			{
				Toast.Instance.showToastMessage("Promo Code is invalid!", 1);
			}
		}

		if (isEqualAtAnyCost (code,"timuzcoins150") == 0) {
			storeManager.AddGold(1000000,false);
		}
		
		if (isEqualAtAnyCost (code,"timuzlevels150") == 0) {
			PlayerPrefs.SetInt(Levelshandler.Levelsunlocked,90);
		}
		
		if (isEqualAtAnyCost (code,"timuzrobots150") == 0) {
			// Unlocks character indices 0 through 44.
			for(int i=0;i<45;i++)
			{
				storeManager.UnlockRoboChar(i);
			}
		}
		if (code.Contains ("unlocklevels")) {
			int count;
			// Substring(12) skips the 12 letters of "unlocklevels"; for example, "unlocklevels30"
			// passes 30. Non-numeric text after the prefix unlocks nothing.
			if (int.TryParse(code.Substring(12), out count)) {
				storeManager.Unlockspecificlevels(count);
			}
		}
	}
	
	/// <summary>
	/// Returns 0 when both strings match after removing every space and ignoring case. Any other
	/// value means they differ, so callers test for 0.
	/// </summary>
	public static int isEqualAtAnyCost(string s1, string s2)
	{
		s1 = string.Concat(s1.Split(' '));
		s2 = string.Concat(s2.Split(' '));
		return string.Compare(s1, s2, System.StringComparison.OrdinalIgnoreCase);
	}
}
