// Stand-ins for the services that cannot be had here: billing, ads, analytics, game-services UI,
// the multiplayer game server and the native share sheet. Each only records what it was asked; none
// calls a network. Billing answers unpaid unless a test's own call says the next purchase pays.
using System;
using System.Collections.Generic;

// Stand-in for the app store's billing: answers unpaid.
public static class Billing
{
	static bool nextPurchasePays;
	public static List<string> Requests = new List<string>();

	public static void Purchase(string productId, Action<bool> done)
	{
		Requests.Add(productId);
		bool paid = nextPurchasePays;
		nextPurchasePays = false;
		done(paid);
	}

	// For a test's own call only.
	public static void PayNextPurchaseForTest() { nextPurchasePays = true; }
}

// Stand-in for the interstitial ad SDK.
public class CytarenSdk
{
	public static CytarenSdk Instance = new CytarenSdk();
	public int InterstitialsShown;

	public void ShowInterstitial() { InterstitialsShown++; }
}

// Stand-in for the rewarded video ad: the video plays at once and reports that it finished.
public static class RewardedVideoAd
{
	public static int Shown;

	public static void Show(Action onFinished)
	{
		Shown++;
		onFinished();
	}
}

// Stand-in for the analytics tracker behind Analytics.gua: records each event.
public class Analytics
{
	public static Analytics gua = new Analytics();
	public List<string> Events = new List<string>();

	public void sendEventHit(string category, string action, string label = null, long value = -1)
	{
		Events.Add(category + "/" + action + (label == null ? "" : "/" + label));
	}
}

// Stand-in for the game services' achievements and leaderboard screens.
public static class GameServices
{
	public static string LastShown;

	public static void ShowAchievementsUI() { LastShown = "achievements"; }

	public static void ShowLeaderboardUI() { LastShown = "leaderboard"; }
}

// Stand-in for the multiplayer game server: receives each message.
public static class MultiplayerServer
{
	public static List<string> Received = new List<string>();

	public static void Send(string message) { Received.Add(message); }
}

// Stand-in for the native share sheet.
public static class NativeShare
{
	public static List<string> Shared = new List<string>();

	public static void Share(string text) { Shared.Add(text); }
}
