using UnityEngine;

/// <summary>
/// Game settings, and the actions run when a page opens: a page named in Interstitialpages shows
/// an interstitial ad.
/// </summary>
public class gameConfigs : MonoBehaviour {

	public static gameConfigs mee;
	public static string MENU_page = "MENU_page";
	public static string Showpromocodepopupnow = "false";
	public static int Promocoderewardvalue = 5000;
	public static string Sharetext = "Fight with robots! Get the game.";

	public string Showvideostatus = "true";
	public string[] Interstitialpages = new string[0];
	public string Currentpage;

	void Awake () {
		mee = this;
	}

	public void runActions(string Pagename, int Levelnumber, int Result)
	{
		Currentpage = Pagename;
		if(System.Array.IndexOf (Interstitialpages, Pagename) >= 0)
		{
			CytarenSdk.Instance.ShowInterstitial ();
		}
	}

	public static void ShareNative300Games()
	{
		NativeShare.Share (Sharetext);
	}
}
