// Stand-ins for the ad SDKs the menu calls (AdMob, Chartboost, Vungle): no ad service is reached.
// Starting or caching loads one ad; showing one writes a line naming the SDK and uses it up.
using UnityEngine;

namespace NewAdmob
{
	public static class Admob
	{
		public static class Interstitial
		{
			internal static bool loaded;

			public static bool IsLoaded () => loaded;
		}

		public static void BannerStart (string unitId) => MonoBehaviour.print ("ad: AdMob banner");

		public static void InterstitialStart (string unitId) => Interstitial.loaded = true;

		public static void ShowInterstitial ()
		{
			if (Interstitial.loaded)
				MonoBehaviour.print ("ad: AdMob interstitial");
			Interstitial.loaded = false;
		}

		/// <summary>An exit ad closes the app.</summary>
		public static void ShowExitInterstitial ()
		{
			ShowInterstitial ();
			Application.Quit ();
		}
	}
}

public static class ChartBoostAndroid
{
	static bool cached;

	public static void init (string appId, string appSignature)
	{
	}

	public static void onStart ()
	{
	}

	public static void cacheInterstitial (string location) => cached = true;

	public static bool hasCachedInterstitial (string location) => cached;

	public static void showInterstitial (string location)
	{
		if (cached)
			MonoBehaviour.print ("ad: Chartboost interstitial");
		cached = false;
	}
}

public static class VungleManager
{
	static bool available;

	public static void StartSDK (string appId) => available = true;

	public static bool isAvailable () => available;

	public static void ShowInterstitial ()
	{
		if (available)
			MonoBehaviour.print ("ad: Vungle interstitial");
		available = false;
	}
}
