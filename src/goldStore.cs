using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The gold store page. Packs are bought through the app store's billing; gold is added only for a
/// paid purchase.
/// </summary>
public class goldStore : MonoBehaviour {

	public static goldStore mee;

	public Text goldCount;
	public Text diamondsCount;
	// Gold each pack gives, by pack number.
	public int[] Goldpackvalues = new int[]{1000, 2500, 5000, 10000, 25000, 50000, 100000, 250000, 500000, 1000000, 2000000, 3000000, 4000000, 5000000};

	void Awake () {
		mee = this;
		gameObject.SetActive (false);
	}

	public void openPage()
	{
		gameObject.SetActive (true);
		setGoldNDiamondCount ();
		if(Menusoundmanager.obj)
		{
			Menusoundmanager.obj.Pagepopupsound();
		}
	}

	public void setGoldNDiamondCount()
	{
		goldCount.text = storeManager.getGold ().ToString ();
		diamondsCount.text = storeManager.getDiamond ().ToString ();
		if(gameSelection.Instance)
		{
			gameSelection.Instance.setGoldNDiamondCount ();
		}
	}

	public void Buygoldnow(int Packnumber)
	{
		Billing.Purchase ("goldpack" + Packnumber, Ispaid => {
			if(Ispaid)
			{
				storeManager.AddGold (Goldpackvalues [Packnumber], true);
				setGoldNDiamondCount ();
			}
		});
	}
}
