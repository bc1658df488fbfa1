// Stand-ins for the ad and analytics services (Unity Ads, AdColony, AdMob, DradevexAds, Flurry), not
// the SDKs: an ad is "shown" by a console line, and its callbacks fire as for an ad watched to the end.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace UnityEngine.Advertisements
{
	public enum ShowResult
	{
		Failed,
		Skipped,
		Finished
	}

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback { get; set; }
	}

	public static class Advertisement
	{
		private static bool initialized;

		public static bool isSupported { get { return true; } }

		public static void Initialize(string appId, bool testMode)
		{
			initialized = true;
		}

		// Placements that a test marks as not loaded yet.
		public static readonly HashSet<string> notReady = new HashSet<string>();

		public static bool IsReady()
		{
			return initialized;
		}

		public static bool IsReady(string placementId)
		{
			return initialized && !notReady.Contains(placementId);
		}

		public static void Show(string zoneId, ShowOptions options)
		{
			Debug.Log("UnityAds: shows " + zoneId);
			options.resultCallback?.Invoke(ShowResult.Finished);
		}
	}
}

public static class AdColony
{
	public static Action<bool> OnVideoFinished;
	public static Action<bool, string, int> OnV4VCResult;
	public static Action<bool, string> OnAdAvailabilityChange;
	private static bool configured;

	public static void Configure(string appVersion, string appId, params string[] zoneIds)
	{
		configured = true;
	}

	public static bool IsVideoAvailable(string zoneId)
	{
		return configured;
	}

	public static void ShowVideoAd(string zoneId)
	{
		Debug.Log("AdColony: shows video " + zoneId);
		OnVideoFinished?.Invoke(true);
	}

	public static void ShowV4VC(bool withPopup, string zoneId)
	{
		Debug.Log("AdColony: shows rewarded video " + zoneId);
		OnVideoFinished?.Invoke(true);
		OnV4VCResult?.Invoke(true, "reward", 1);
	}
}

public class AdMobAds
{
	public static AdMobAds instance = new AdMobAds();

	// Available once loaded, until shown.
	public bool ads_interstitial_available_AdMob;

	public void loadBanner(string adUnitId)
	{
		Debug.Log("AdMob: shows banner " + adUnitId);
	}

	public void hideBanner()
	{
		Debug.Log("AdMob: hides banner");
	}

	public void loadInterstitial(string adUnitId)
	{
		ads_interstitial_available_AdMob = true;
	}

	public void showInterstitial()
	{
		Debug.Log("AdMob: shows interstitial");
		ads_interstitial_available_AdMob = false;
	}
}

public static class DradevexAdSDK
{
	// Position 0 loads an interstitial; any other shows a banner there.
	public static void LoadAd(string zoneId, int position)
	{
		if (position != 0)
			Debug.Log("DradevexAds: shows banner " + zoneId);
	}

	public static void showDradevexAd(string zoneId)
	{
		Debug.Log("DradevexAds: shows interstitial " + zoneId);
	}
}

public static class FlurryManager
{
	public static void SendFlurryEventUnity(string eventName)
	{
		Debug.Log("Flurry: " + eventName);
	}
}
