/*
 * Exercises small game scripts through a simulated engine loop: promo code redemption in the
 * menu's gold store, the coin and cash count animation, the sign-in flag, canvas toggling,
 * particle cleanup and start-up, character movement, and a shader swap on Space. Each test builds
 * its objects, moves time forward with Engine.Step or Engine.Run, and then checks PlayerPrefs, UI
 * text or transforms. The promo tests share the Promo helper, which loads the menu scene and opens
 * the store before any code is entered.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SmallScriptsTests : Game
{
	/// <summary>
	/// Loads the menu scene and steps one frame before opening the gold store page, then returns
	/// the promo checker that sits on the popup.
	/// </summary>
	static CheckPromocodeReward Promo()
	{
		Engine.LoadScene (Scenenames.Menupage);
		Engine.Step ();
		goldStore.mee.openPage ();
		return Promocodepopup.Obj.GetComponent<CheckPromocodeReward> ();
	}

	[Fact]
	public void APromoCodePaysOnceClosesThePopupAndTellsTheResult()
	{
		CheckPromocodeReward promo = Promo ();
		// The padded, mixed-case entry still pays, so spaces and letter case are ignored when
		// codes are matched.
		promo.onPromoCodeCallBack (" g A m E ");
		// After one redemption the gold equals the configured reward, and the store label shows
		// "5000".
		Assert.Equal (gameConfigs.Promocoderewardvalue, storeManager.getGold ());
		Assert.False (Promocodepopup.Obj.gameObject.activeSelf);
		Assert.Equal ("5000", goldStore.mee.goldCount.text);
		Assert.Equal ("Successfully Promo Code activated..!", Toast.Instance.Toasttext.text);
		Assert.True (Toast.Instance.Toastobj.activeSelf);
		// The toast is already hidden once 1.1 seconds have passed.
		Engine.Run (1.1f);
		Assert.False (Toast.Instance.Toastobj.activeSelf);
		// Gold stays at 5000, so this code is refused as already used and pays nothing.
		promo.onPromoCodeCallBack ("thankyou");
		Assert.Equal (5000, storeManager.getGold ());
		Assert.Equal ("Thank You Promo Code already used..!", Toast.Instance.Toasttext.text);
		// A near match with an extra letter is reported as invalid.
		promo.onPromoCodeCallBack ("Games");
		Assert.Equal ("Promo Code is invalid!", Toast.Instance.Toasttext.text);
	}

	[Fact]
	public void SpecialCodesGiveGoldLevelsAndRobots()
	{
		CheckPromocodeReward promo = Promo ();
		// Spaces and case are ignored here too, so this entry pays 1000000 gold.
		promo.onPromoCodeCallBack ("TIMUZ coins150");
		Assert.Equal (1000000, storeManager.getGold ());
		promo.onPromoCodeCallBack ("timuzlevels150");
		Assert.Equal (90, PlayerPrefs.GetInt (Levelshandler.Levelsunlocked));
		promo.onPromoCodeCallBack ("timuzrobots150");
		Assert.Equal (new string ('1', 45), PlayerPrefs.GetString (Levelshandler.Charactesunlocked));
		// The number after the prefix sets the unlocked level count.
		promo.onPromoCodeCallBack ("unlocklevels12");
		Assert.Equal (12, PlayerPrefs.GetInt (Levelshandler.Levelsunlocked));
		// A suffix that is not a number leaves the previous count of 12 in place.
		promo.onPromoCodeCallBack ("unlocklevelsx");
		Assert.Equal (12, PlayerPrefs.GetInt (Levelshandler.Levelsunlocked));
	}

	[Fact]
	public void CoinsFlyAndTheCashCountsUpToTheGold()
	{
		storeManager.AddGold (500, false);
		Versuspage versus = new GameObject ("Versus").AddComponent<Versuspage> ();
		versus._Multiplayerlevel = 2;
		GameObject go = new GameObject ("Cash");
		go.SetActive (false);
		Cashanim cash = go.AddComponent<Cashanim> ();
		cash._Allcoins = new System.Collections.Generic.List<GameObject> ();
		cash.Parentobj = new GameObject ("Coins");
		for(int i = 0; i < 3; i++)
		{
			GameObject coin = new GameObject ("Coin");
			coin.transform.parent = cash.Parentobj.transform;
			coin.transform.localScale = new Vector3 (2, 2, 2);
			coin.transform.localPosition = new Vector3 (5, 5, 5);
		}
		cash._Cashtext = new GameObject ("Cashtext").AddComponent<Text> ();
		cash._Cashtext.text = "100";
		cash.Rotationvalues = new float[] { 10, 20 };
		cash.Postionvalues = new float[] { 1, 2 };
		go.SetActive (true);
		// Enabling gathers the three children of Parentobj into _Allcoins and resets their local
		// positions to zero.
		Assert.Equal (Vector3.zero, cash._Allcoins [2].transform.localPosition);
		Engine.Run (0.1f);
		// After 0.1 seconds the cash object's z rotation reads 20, the second value of
		// Rotationvalues.
		Assert.Equal (20, go.transform.localEulerAngles.z, 2);
		Engine.Run (1.1f);
		// The cash text has counted up from "100" to the stored gold of 500.
		Assert.Equal ("500", cash._Cashtext.text);
		// By now the coins sit at y 2, the second value of Postionvalues, and have shrunk to zero
		// scale.
		Assert.Equal (2, cash._Allcoins [2].transform.localPosition.y, 2);
		Assert.Equal (0, cash._Allcoins [2].transform.localScale.x, 2);
		Engine.Run (1f);
		Assert.False (go.activeSelf);
		go.SetActive (true);
		// Enabling again still leaves exactly three coins, so the list gains no duplicates.
		Assert.Equal (3, cash._Allcoins.Count);
	}

	[Fact]
	public void SignInFlagTurnsTrueAtStart()
	{
		new GameObject ("Signin").AddComponent<CheckGooglesignin> ();
		Engine.Step ();
		Assert.Equal ("true", PlayerPrefs.GetString (storeManager.Isgooglesigned));
	}

	[Fact]
	public void TheCanvasFollowsItsObject()
	{
		GameObject go = new GameObject ("Canvas");
		Canvas canvas = go.AddComponent<Canvas> ();
		GraphicRaycaster raycaster = go.AddComponent<GraphicRaycaster> ();
		CanvasScaler scaler = go.AddComponent<CanvasScaler> ();
		go.AddComponent<Canvashandler> ();
		go.SetActive (false);
		// Deactivating the object switches off all three canvas components, and activating it
		// switches them back on.
		Assert.False (canvas.enabled || raycaster.enabled || scaler.enabled);
		go.SetActive (true);
		Assert.True (canvas.enabled && raycaster.enabled && scaler.enabled);
	}

	[Theory]
	[InlineData (true)]
	[InlineData (false)]
	public void FinishedParticlesAreSwitchedOffOrDestroyed(bool onlyDeactivate)
	{
		GameObject go = new GameObject ("Effect");
		go.SetActive (false);
		go.AddComponent<ParticleSystem> ().duration = 0.8f;
		go.AddComponent<CFX_AutoDestructShuriken> ().OnlyDeactivate = onlyDeactivate;
		go.SetActive (true);
		Engine.Run (0.6f);
		// At 0.6 seconds the effect is still running inside its 0.8 second duration.
		Assert.True (go && go.activeSelf);
		Engine.Run (0.5f);
		// Unity's bool conversion is false for a destroyed object, so the effect survives only
		// when OnlyDeactivate is set.
		Assert.Equal (onlyDeactivate, (bool)go);
		Assert.False (go && go.activeSelf);
	}

	[Fact]
	public void ParticlesStartEmittingTheFrameAfterEnable()
	{
		GameObject go = new GameObject ("Effect");
		go.SetActive (false);
		GameObject child = new GameObject ("Sparks");
		child.transform.parent = go.transform;
		ParticleSystem sparks = child.AddComponent<ParticleSystem> ();
		go.AddComponent<CFX_ShurikenThreadFix> ();
		Engine.Run (2f);
		go.SetActive (true);
		// Emission is off in the frame the object is enabled and comes on in the next frame.
		Assert.False (sparks.enableEmission);
		Engine.Step ();
		Assert.True (sparks.enableEmission && sparks.IsAlive (true));
	}

	[Fact]
	public void TheCharacterWalksRunsAndJumps()
	{
		GameObject go = new GameObject ("Walker");
		go.AddComponent<CharacterController> ();
		go.AddComponent<CharacterMovement> ();
		Input.PressKey (KeyCode.W);
		Engine.Run (1f, 0.1f);
		// One second holding W moves 7 units forward.
		Assert.Equal (7f, go.transform.position.z, 2);
		Input.PressKey (KeyCode.LeftShift);
		Engine.Run (1f, 0.1f);
		// With Shift held, the next second adds 14 units, twice the walking speed.
		Assert.Equal (21f, go.transform.position.z, 2);
		Input.ReleaseKey (KeyCode.W);
		Input.ReleaseKey (KeyCode.LeftShift);
		Input.PressKey (KeyCode.A);
		Engine.Run (1f, 0.1f);
		Assert.Equal (-7f, go.transform.position.x, 2);
		Input.ReleaseKey (KeyCode.A);
		Input.PressKey (KeyCode.Space);
		Input.PressKey (KeyCode.W);
		Engine.Run (0.3f, 0.1f);
		// The jump lifts the character while W keeps moving it forward.
		Assert.True (go.transform.position.y > 0);
		Assert.True (go.transform.position.z > 21.5f);
		Engine.Run (2f, 0.1f);
		// Two more seconds bring it back down to height 0.
		Assert.Equal (0, go.transform.position.y);
	}

	[Fact]
	public void SpaceSwitchesTheGhostLook()
	{
		GameObject go = new GameObject ("Look");
		GameObject model = new GameObject ("Model");
		Renderer body = new GameObject ("Body").AddComponent<Renderer> ();
		body.transform.parent = model.transform;
		go.AddComponent<Changetext> ().Obj = model;
		Engine.Step ();
		Input.PressKey (KeyCode.Space);
		Engine.Step ();
		// The first Space press gives every child renderer the Diffuse shader.
		Assert.Equal ("Diffuse", body.material.shader.name);
		Input.ReleaseKey (KeyCode.Space);
		// The key is released and pressed again so that a fresh press switches the look back to
		// the ghost shader.
		Input.PressKey (KeyCode.Space);
		Engine.Step ();
		Assert.Equal ("Character/Ghost Shader", body.material.shader.name);
	}
}
