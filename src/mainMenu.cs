/*
 * Runs the main menu scene. On start it either sets up the ad SDKs, when timeSinceStart.SinceTime
 * is under 10 seconds, or, on Android, shows an interstitial from the first network that reports
 * one ready. It then stretches the background, finds the AudioPlayer and, on first run, seeds
 * default saved progress. OnGUI draws four screen-relative buttons, which load the gamePlay,
 * playerSelect or credits scenes or show an interstitial, and a wait box once a load is requested.
 * Escape, checked in LateUpdate, goes through exitGameF, which shows an exit interstitial or
 * starts the exit coroutine that quits after two seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class mainMenu : MonoBehaviour
{

	/// <summary>
	/// When true, OnGUI draws with Unity's default skin (GUI.skin = null) instead of skin.
	/// </summary>
	public bool buttonView;

	public Texture info;

	public GUIStyle pleaseWait;

	/// <summary>
	/// Set when a scene load is requested and never cleared here, so the please-wait box keeps
	/// drawing from then on.
	/// </summary>
	private bool loadingB;

	public GUISkin skin;

	private AudioPlayer audioPlayer;

	private GameObject bg;

	public static int guiDep = 1;

	/// <summary>
	/// Full-screen rect offset by half the screen, computed once at field initialization; on
	/// 1280x720 it is (-640, -360, 1280, 720).
	/// </summary>
	private Rect bgRect = new Rect (-Screen.width / 2, -Screen.height / 2, Screen.width, Screen.height);

	private void Start ()
	{
		// Early in the run the SDKs are initialized and nothing is shown; later visits on Android
		// try networks in a fixed order instead.
		if (timeSinceStart.SinceTime < 10f) {
			NewAdmob.Admob.BannerStart ("YOUR_ADMOB_BANNER_ID");
			NewAdmob.Admob.InterstitialStart ("YOUR_ADMOB_INTERSTITIAL_ID");
			ChartBoostAndroid.init ("YOUR_CHARTBOOST_APP_ID", "YOUR_CHARTBOOST_APP_SIGNATURE");
			ChartBoostAndroid.onStart ();
			ChartBoostAndroid.cacheInterstitial (null);
			VungleManager.StartSDK ("YOUR_VUNGLE_APP_ID");
		} else if (Application.platform == RuntimePlatform.Android) {
			if (NewAdmob.Admob.Interstitial.IsLoaded ()) {
				NewAdmob.Admob.ShowInterstitial ();
			} else if (VungleManager.isAvailable ()) {
				VungleManager.ShowInterstitial ();
			} else if (ChartBoostAndroid.hasCachedInterstitial (null)) {
				ChartBoostAndroid.showInterstitial (null);
			} else {
				// Reached when no network reports a ready ad; it makes the same call as the first
				// branch.
				NewAdmob.Admob.ShowInterstitial ();
			}
		}
		mainMenu.guiDep = 1;
		this.bg = GameObject.Find ("background");
		this.bg.GetComponent<GUITexture> ().pixelInset = this.bgRect;
		if (this.audioPlayer == null) {
			this.audioPlayer = GameObject.Find ("AudioPlayer").GetComponent<AudioPlayer> ();
		}
		Time.timeScale = 1f;
		// First run is detected by the "gems" key alone; the remaining defaults are written only
		// when it is absent.
		if (!PlayerPrefs.HasKey ("gems")) {
			PlayerPrefs.SetInt ("playerNum", 1);
			PlayerPrefs.SetInt ("gems", 0);
			PlayerPrefs.SetInt ("coins", 5);
			PlayerPrefs.SetInt ("score", 0);
			PlayerPrefs.SetInt ("hScore", 0);
			PlayerPrefs.SetString ("bike2", "lock");
			PlayerPrefs.SetString ("bike3", "lock");
			PlayerPrefs.SetInt ("level", 1);
			PlayerPrefs.SetFloat ("xp", 0f);
		}
	}

	private void LateUpdate ()
	{
		// Plays the button sound after the exit flow has been started.
		if (Input.GetKeyUp (KeyCode.Escape)) {
			this.exitGameF ();
			this.audioPlayer.playSound ("button");
		}
	}

	public IEnumerator exit ()
	{
		yield return new WaitForSeconds (2f);
		Application.Quit ();
		yield break;
	}

	/// <summary>
	/// Only the Vungle and Chartboost branches start the two-second exit coroutine, so the app
	/// quits while their ad is up; the Admob branches leave quitting to ShowExitInterstitial.
	/// </summary>
	private void exitGameF ()
	{
		if (NewAdmob.Admob.Interstitial.IsLoaded ()) {
			NewAdmob.Admob.ShowExitInterstitial ();
		} else if (VungleManager.isAvailable ()) {
			base.StartCoroutine (this.exit ());
			VungleManager.ShowInterstitial ();
		} else if (ChartBoostAndroid.hasCachedInterstitial (null)) {
			base.StartCoroutine (this.exit ());
			ChartBoostAndroid.showInterstitial (null);
		} else {
			NewAdmob.Admob.ShowExitInterstitial ();
		}
	}

	private void OnGUI ()
	{
		GUI.depth = 0;
		float screenWidth = Screen.width;
		float screenHeight = Screen.height;
		if (this.buttonView) {
			GUI.skin = null;
		} else {
			GUI.skin = this.skin;
		}
		// Rects are screen fractions; on 1280x720 this one is about (123, 288, 736, 90).
		if (GUI.Button (new Rect (screenWidth / 10.37f, screenHeight / 2.5f, screenWidth / 1.74f, screenHeight / 7.96f), string.Empty)) {
			Application.LoadLevel ("gamePlay");
			this.audioPlayer.playSound ("button");
			this.loadingB = true;
		}
		if (GUI.Button (new Rect (screenWidth / 18.74f, screenHeight / 1.45f, screenWidth / 1.74f, screenHeight / 7.96f), string.Empty)) {
			Application.LoadLevel ("playerSelect");
			this.audioPlayer.playSound ("button");
			this.loadingB = true;
		}
		if (GUI.Button (new Rect (screenWidth / 3.4f, screenHeight / 1.15f, screenWidth / 6.8f, screenHeight / 10.13f), this.info)) {
			Application.LoadLevel ("credits");
			this.audioPlayer.playSound ("button");
		}
		// Same size as the play button, drawn between it and the player-select button; it plays
		// the sound and then uses the same ad fallback order as Start.
		if (GUI.Button (new Rect (screenWidth / 10.37f, screenHeight / 1.85f, screenWidth / 1.74f, screenHeight / 7.96f), string.Empty)) {
			this.audioPlayer.playSound ("button");
			if (NewAdmob.Admob.Interstitial.IsLoaded ()) {
				NewAdmob.Admob.ShowInterstitial ();
			} else if (VungleManager.isAvailable ()) {
				VungleManager.ShowInterstitial ();
			} else if (ChartBoostAndroid.hasCachedInterstitial (null)) {
				ChartBoostAndroid.showInterstitial (null);
			} else {
				NewAdmob.Admob.ShowInterstitial ();
			}
		}
		if (this.loadingB) {
			GUI.Box (new Rect (screenWidth / 2f - 75f, screenHeight / 2f - 75f, 150f, 150f), string.Empty, this.pleaseWait);
		}
	}
}
