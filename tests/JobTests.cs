using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>One test for each job of the game, from the start as a player reaches it.</summary>
public class JobTests
{
	[Fact]
	public void FirstRunWritesDefaultsAndLeavesASaveAlone ()
	{
		Game.New ();
		Assert.Equal ("level 0 mainMenu", Engine.Log [0]);
		Assert.Equal (new[] { "bike2", "bike3", "coins", "gems", "hScore", "level", "playerNum", "score", "xp" }, Engine.Prefs.Keys);
		// Values line up with the keys above: the bikes are "lock", coins 5, level 1, playerNum 1,
		// and the rest are zero, with xp as a float.
		Assert.Equal (new object[] { "lock", "lock", 5, 0, 0, 1, 1, 0, 0f }, Engine.Prefs.Values);

		PlayerPrefs.DeleteKey ("coins");
		Time.timeScale = 0.5f;
		Application.LoadLevel (0);
		Engine.Frame ();
		Engine.Frame ();
		// Reloading the menu must not write the defaults again once a save exists.
		Assert.False (PlayerPrefs.HasKey ("coins"));
		// Loading the menu resets a changed time scale to 1.
		Assert.Equal (1f, Time.timeScale);
	}

	[Fact]
	public void MenuStartsTheAdsThenShowsThemInFallbackOrder ()
	{
		Game.New ();
		Engine.Wait (10f);
		Game.Bikes ();
		Game.Key (KeyCode.Escape);
		Engine.Frame ();
		for (int i = 0; i < 3; i++)
			Game.ClickAt (307, 290);
		// Each stub ad can be shown once until it is loaded again, so each later click falls
		// through to the next SDK in this order.
		Assert.Equal (new[] { "ad: AdMob banner", "ad: AdMob interstitial", "ad: Vungle interstitial", "ad: Chartboost interstitial" }, Engine.Log.Where (l => l.StartsWith ("ad:")));
	}

	[Fact]
	public void MenuButtonsLoadTheirLevels ()
	{
		// Menu button points: 307,222 starts a race, 272,361 opens the bike rack and 294,441 opens
		// credits. Only the first two show the pleaseWait box.
		foreach (var (x, y, level, waitBox) in new[] { (307, 222, "level 2 gamePlay", true), (272, 361, "level 1 playerSelect", true), (294, 441, "level 3 credits", false) }) {
			Game.New ();
			Game.ClickAt (x, y);
			// The button sound, at pitch 1, is logged just before the level loads.
			Assert.Equal (new[] { "sound button pitch 1", level }, Engine.Log.TakeLast (2));
			Assert.Equal (waitBox, Game.Shows ("pleaseWait"));
		}
	}

	[Fact]
	public void EscapeShowsTheExitAdAndQuits ()
	{
		Game.New ();
		Game.Key (KeyCode.Escape);
		Assert.True (Engine.Quit);
		Assert.Contains ("ad: AdMob interstitial", Engine.Log);

		Game.New ();
		// This click uses up the AdMob ad, so Escape falls back to Vungle. The game quits between
		// 1.9 and 2.1 seconds later instead of at once.
		Game.ClickAt (307, 290);
		Game.Key (KeyCode.Escape);
		Assert.Contains ("ad: Vungle interstitial", Engine.Log);
		Engine.Wait (1.9f);
		Assert.False (Engine.Quit);
		Engine.Wait (0.2f);
		Assert.True (Engine.Quit);
	}

	[Fact]
	public void BikeRackStepsForwardAndWraps ()
	{
		Game.New ();
		Game.Bikes ();
		Transform rack = GameObject.Find ("Players").transform;
		Game.Press ("next");
		Engine.Wait (0.5f);
		// A step moves the rack 13 to the left over about one second, in a straight line: about
		// -6.5 at half a second.
		Assert.Equal (-6.5, rack.position.x, 1);
		Engine.Wait (0.6f);
		Assert.Equal (-13f, rack.position.x);
		Assert.True (Game.Shows ("lock") && Game.Shows ("Unlock For 5 Coins") && Game.Shows ("Unlock"));
		Game.Press ("next");
		Engine.Wait (1.1f);
		Assert.Equal (-26f, rack.position.x);
		Assert.True (Game.Shows ("Unlock For 10 Coins"));
		Game.Press ("next");
		Engine.Wait (1.1f);
		// After the third bike, the next step wraps back to x 0, where the first bike needs no
		// unlocking.
		Assert.Equal (0f, rack.position.x);
		Assert.True (Game.Shows ("Select") && !Game.Shows ("lock"));
	}

	[Fact]
	public void SelectStoresTheBikeAndEscapeGoesBack ()
	{
		Game.New ();
		PlayerPrefs.SetString ("bike2", "unlock");
		Game.Bikes ();
		Game.Press ("next");
		Game.Press ("Select");
		// Select stores the bike as number 2 and goes back to the menu.
		Assert.Equal (2, PlayerPrefs.GetInt ("playerNum"));
		Assert.Equal ("level 0 mainMenu", Engine.Log [^1]);

		Game.Bikes ();
		Game.Key (KeyCode.Escape);
		Assert.Equal ("level 0 mainMenu", Engine.Log [^1]);
	}

	[Fact]
	public void UnlockTakesGemsOrOffersToGetThem ()
	{
		Game.New ();
		PlayerPrefs.SetInt ("gems", 12);
		Game.Bikes ();
		Game.Press ("next");
		Engine.Frame ();
		Game.Press ("Unlock");
		// The first press opens the unlock window, and the second (the last Unlock drawn) buys the
		// bike: 12 gems minus 5 leaves 7.
		Game.Press ("Unlock");
		Assert.Equal ("unlock", PlayerPrefs.GetString ("bike2"));
		Assert.Equal (7, PlayerPrefs.GetInt ("gems"));

		Game.Press ("next");
		Engine.Frame ();
		// Bike 3 costs 10, which is more than the 7 gems left. Cancel closes the window, and Get
		// Gems starts a race without spending anything.
		Game.Press ("Unlock");
		Game.Press ("Cancel");
		Engine.Frame ();
		Assert.False (Game.Shows ("window"));
		Game.Press ("Unlock");
		Game.Press ("Get Gems");
		Assert.Equal ("lock", PlayerPrefs.GetString ("bike3"));
		Assert.Equal (7, PlayerPrefs.GetInt ("gems"));
		Assert.Equal ("level 2 gamePlay", Engine.Log [^1]);
	}

	[Fact]
	public void PlugInMessageAddsGems ()
	{
		Game.New ();
		PlayerPrefs.SetInt ("gems", 3);
		Game.Bikes ();
		// The value arrives as text and is added to the saved gems: 3 + 12 gives 15.
		GameObject.Find ("playerSelect").SendMessage ("CurrencyEarned", "12");
		Engine.Frame ();
		Assert.True (Game.Shows ("Gems: 15"));
	}

	[Fact]
	public void RaceBikeWearsTheChosenSkin ()
	{
		Game.New ();
		PlayerPrefs.SetInt ("playerNum", 3);
		Game.Race ();
		playerSwitcher skin = Game.Bike.GetComponent<playerSwitcher> ();
		Assert.Equal (("body3", "bike3"), (skin.bodyMaterial.mainTexture.name, skin.bikeMaterial.mainTexture.name));

		PlayerPrefs.DeleteKey ("playerNum");
		Application.LoadLevel ("gamePlay");
		Engine.Wait (0.1f);
		skin = Game.Bike.GetComponent<playerSwitcher> ();
		// With playerNum deleted, the skin falls back to body1 and bike1.
		Assert.Equal (("body1", "bike1"), (skin.bodyMaterial.mainTexture.name, skin.bikeMaterial.mainTexture.name));
	}

	[Fact]
	public void RaceCountsDownRidesAndSpawnsAhead ()
	{
		Game.New ();
		Game.ClickAt (307, 222);
		Engine.Frame ();
		Assert.True (Game.Shows ("3"));
		Engine.Wait (2.9f);
		// The bike does not move before the 3 seconds of the countdown are up.
		Assert.Equal (1.29f, Game.Bike.transform.position.z);
		Engine.Wait (1.2f);
		float z = Game.Bike.transform.position.z;
		// With speed 10, about 1.1 seconds of riding from 1.29 puts z near 12.3.
		Assert.InRange (z, 10f, 14f);
		Assert.Equal ((Mathf.RoundToInt (z - 1.29f).ToString (), "0", "5"), (Game.Hud ("score"), Game.Hud ("gems"), Game.Hud ("coins")));

		GameObject spawned = null;
		while (spawned == null) {
			Engine.Frame ();
			spawned = Engine.Scene.Find (o => o.name.EndsWith ("(Clone)"));
		}
		// Objects spawn 40 units ahead of the bike.
		Assert.Equal (Game.Bike.transform.position.z + 40f, spawned.transform.position.z);
		Game.Key (KeyCode.Escape);
		int count = Engine.Scene.Count (o => o.name.EndsWith ("(Clone)"));
		Engine.Wait (3f);
		// While the game is paused, no new objects spawn.
		Assert.Equal (count, Engine.Scene.Count (o => o.name.EndsWith ("(Clone)")));
	}

	[Fact]
	public void RidingIntoAGemCountsItWithASound ()
	{
		Game.New ();
		PlayerPrefs.SetInt ("audioLis", 1);
		Game.Race ();
		GameObject gem = GameObject.Find ("spawner").GetComponent<spawner> ().objects [1];
		Object.Instantiate (gem, Game.Bike.transform.position + new Vector3 (0f, 0f, 3f), Quaternion.identity);
		Engine.Wait (0.5f);
		Assert.Equal ("1", Game.Hud ("gems"));
		Assert.Null (GameObject.Find ("gem(Clone)"));
		// With audioLis set to 1, the gem sound is expected at pitch 1.1. The gem is 3 ahead, and
		// half a second at speed 10 covers 5.
		Assert.Contains ("sound gem pitch 1.1", Engine.Log);
	}

	[Fact]
	public void MissileHintShowsOncePerSaveAfterTheCountdown ()
	{
		Game.New ();
		Game.ClickAt (307, 222);
		Engine.Wait (2.9f);
		GUITexture hint = GameObject.Find ("missileNoty").guiTexture;
		Assert.False (hint.enabled);
		Engine.Wait (0.2f);
		// The hint appears once the countdown ends at 3 seconds and is still on at 7.9 seconds. It
		// is gone by 8.3.
		Assert.True (hint.enabled);
		Engine.Wait (4.8f);
		Assert.True (hint.enabled);
		Engine.Wait (0.4f);
		Assert.False (hint.enabled);

		Application.LoadLevel ("gamePlay");
		Engine.Wait (4f);
		// A second race on the same save never shows the hint.
		Assert.False (GameObject.Find ("missileNoty").guiTexture.enabled);
	}

	[Fact]
	public void PauseMutesAndOffersResumeRestartAndMainMenu ()
	{
		Game.New ();
		Game.Race ();
		Engine.Wait (1f);
		Game.Key (KeyCode.Escape);
		Engine.Frame ();
		// Pausing mutes the bike, and Escape again unpauses and unmutes it.
		Assert.True (GM.pause && Game.Bike.audio.mute && Game.Shows ("resume"));
		Game.Key (KeyCode.Escape);
		Engine.Frame ();
		Assert.False (GM.pause || Game.Bike.audio.mute);

		Game.Key (KeyCode.Escape);
		Game.Press ("resume");
		Assert.False (GM.pause);

		Game.Key (KeyCode.Escape);
		string score = Game.Hud ("score");
		PlayerPrefs.SetInt ("coins", 8);
		Game.Press ("restart");
		Assert.Equal ("level 2 gamePlay", Engine.Log [^1]);
		// Restart saves the HUD score as both score and high score, and leaves the coins alone.
		Assert.Equal ((score, score, 8), (PlayerPrefs.GetInt ("score").ToString (), PlayerPrefs.GetInt ("hScore").ToString (), PlayerPrefs.GetInt ("coins")));

		Engine.Frame ();
		Game.Key (KeyCode.Escape);
		PlayerPrefs.SetInt ("coins", 9);
		Game.Press ("mainMenu");
		Assert.Equal ("level 0 mainMenu", Engine.Log [^1]);
		Assert.Equal (9, PlayerPrefs.GetInt ("coins"));
	}

	[Fact]
	public void CrashSavesProgressAndOpensTheOffer ()
	{
		Game.New ();
		Game.Race ();
		Game.RideUntilCrash ();
		int score = PlayerPrefs.GetInt ("score");
		Assert.Equal (Game.Hud ("score"), score.ToString ());
		// xp uses integer division: a score of 120 gives 12000 / 4000 = 3.
		Assert.Equal ((score, 0, 5, 1, (float)(score * 100 / 4000)), (PlayerPrefs.GetInt ("hScore"), PlayerPrefs.GetInt ("gems"), PlayerPrefs.GetInt ("coins"), PlayerPrefs.GetInt ("level"), PlayerPrefs.GetFloat ("xp")));
		Engine.Frame ();
		Assert.True (Game.Shows ("Save Me By 1 Gem"));
	}

	[Fact]
	public void BoughtContinueRidesOnAndStaysPaid ()
	{
		Game.New ();
		Game.Race ();
		Game.RideUntilCrash ();
		Game.Key (KeyCode.G);
		Game.Press ("Save Me By 1 Gem");
		Engine.Wait (0.5f);
		Assert.False (GM.dead);
		// After the G key, buying the continue for 1 gem leaves 4 gems, both saved and shown on
		// the HUD.
		Assert.Equal ((4, "4"), (PlayerPrefs.GetInt ("gems"), Game.Hud ("gems")));

		Game.RideUntilCrash ();
		Assert.Equal (4, PlayerPrefs.GetInt ("gems"));
		Engine.Wait (3.4f);
		// A second crash raises the price to 3 gems. The offer stays up for about 3.5 seconds and
		// then closes, logging Reset and Player Dead. The gameOver level loads half a second
		// later.
		Assert.True (Game.Shows ("Save Me By 3 Gems"));
		Engine.Wait (0.2f);
		Assert.False (Game.Shows ("saveMe"));
		Assert.Equal (new[] { "Reset", "Player Dead" }, Engine.Log.TakeLast (2));
		Engine.Wait (0.5f);
		Assert.Equal ("level 4 gameOver", Engine.Log [^1]);
	}
}
