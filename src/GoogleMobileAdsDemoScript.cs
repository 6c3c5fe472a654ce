using UnityEngine;

/// <summary>
/// Shows the rewarded video; when it finishes, the reward of _rewardtype is handed on.
/// </summary>
public class GoogleMobileAdsDemoScript : MonoBehaviour {

	public static GoogleMobileAdsDemoScript mee;

	public enum Rewardtype
	{
		Reward
	}
	public Rewardtype _rewardtype;

	void Awake () {
		mee = this;
	}

	public void ShowRewardBasedVideo()
	{
		RewardedVideoAd.Show (HandleVideoFinished);
	}

	void HandleVideoFinished()
	{
		switch(_rewardtype)
		{
		case Rewardtype.Reward:
			if(UpgradePage.Instance)
			{
				UpgradePage.Instance.AssignVideoReward ();
			}
			break;
		}
	}
}
