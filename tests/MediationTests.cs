using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class MediationTests : IDisposable
{
	private readonly StandInServer server = new StandInServer();
	private readonly TextWriter console = Console.Out;
	/// <summary>
	/// Debug.Log writes to Console, so every stub's log line ends up here.
	/// </summary>
	private readonly StringWriter output = new StringWriter();
	private readonly List<string> events = new List<string>();

	public MediationTests()
	{
		// Statics outlive a test: Reset empties PlayerPrefs session counts, and the notReady set
		// and the layer instance are cleared so no earlier test leaks in.
		Engine.Reset();
		UnityEngine.Advertisements.Advertisement.notReady.Clear();
		DradevexMediationLayer.instance = null;
		Environment.SetEnvironmentVariable("WWW_SERVER", server.url);
		Console.SetOut(output);
	}

	public void Dispose()
	{
		Console.SetOut(console);
		server.Dispose();
	}

	// Offline, nothing answers at WWW_SERVER.
	private DradevexMediationLayer Layer(bool online)
	{
		// Closing the listener makes each WWW fail with a connection error, which is the offline
		// path.
		if (!online)
			server.Dispose();
		DradevexMediationLayer layer = new GameObject("Mediation").AddComponent<DradevexMediationLayer>();
		layer.OnMediationSDKInit = initialized => events.Add("sdk " + initialized);
		layer.OnMediationAdsInit = (initialized, zone) => events.Add("zone " + zone + " " + initialized);
		layer.OnMediationAdsShow = () => events.Add("show");
		layer.OnMediationVideoShowed = finished => events.Add("video " + finished);
		return layer;
	}

	private DradevexMediationLayer Ready(bool online, string zone, int fakeType)
	{
		DradevexMediationLayer layer = Layer(online);
		// The first step brings in the SDK list and the second brings in the zone table.
		Engine.Step();
		layer.GetMediation(zone, fakeType);
		Engine.Step();
		output.GetStringBuilder().Clear();
		events.Clear();
		return layer;
	}

	private string[] Shown()
	{
		// Every stub's show log contains ": shows"; hide and load lines do not.
		return output.ToString().Split('\n').Where(line => line.Contains(": shows")).Select(line => line.Trim()).ToArray();
	}

	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void TheSdksStartOnceFromTheServerOrOfflineFromTheFakeList(bool online)
	{
		DradevexMediationLayer layer = Layer(online);
		layer.SetLoggable(true);
		// After one step this second layer's object is gone and instance still points to the first
		// layer.
		new GameObject("Second").AddComponent<DradevexMediationLayer>();
		// The SDK reply is already in, but the coroutine handling it only resumes on the next
		// step.
		Assert.False(layer.IsInitiliazed());
		Engine.Step();
		Assert.True(layer.IsInitiliazed());
		Assert.Same(layer, DradevexMediationLayer.instance);
		Assert.Null(GameObject.Find("Second"));
		Assert.Equal(new[] { "sdk True" }, events);
		// The panel's list has no Vungle; the offline list has.
		Assert.Equal(!online, output.ToString().Contains("SDK initialized Vungle"));
		Assert.Contains("SDK initialized DradevexAds", output.ToString());
	}

	[Theory]
	[InlineData(true, "28", 0, "AdMob: shows interstitial")]
	[InlineData(false, "28", 0, "DradevexAds: shows interstitial 0")]
	[InlineData(false, "28", 1, "DradevexAds: shows banner 0")]
	[InlineData(false, "28", 2, "UnityAds: shows rewardedVideoZone")]
	[InlineData(false, "28", 3, "UnityAds: shows defaultZone")]
	public void AZoneTableComesFromTheServerOrOfflineFromTheFallbackOfItsType(bool online, string zone, int fakeType, string firstAd)
	{
		DradevexMediationLayer layer = Layer(online);
		Engine.Step();
		layer.GetMediation(zone, fakeType);
		Engine.Step();
		Assert.Equal(new[] { "sdk True", "zone " + zone + " True" }, events);
		layer.Show();
		Assert.Equal(new[] { firstAd }, Shown());
	}

	[Fact]
	public void ShowIsRefusedUntilTheSdksAndANonEmptyZoneAreReadyAndLogsOnlyWhenLoggable()
	{
		DradevexMediationLayer layer = Layer(true);
		layer.SetLoggable(true);
		layer.Show();
		Assert.Contains("you MUST call GetSDKS", output.ToString());
		Engine.Step();
		layer.Show();
		Assert.Contains("you MUST call GetMediation", output.ToString());
		// Zone 99 is not in the panel, so the server returns an empty table and no zone event is
		// raised.
		layer.GetMediation("99", DradevexMediationLayerConstants.MEDIATION_FAKE_INTERSTITIAL);
		Engine.Step();
		Assert.Contains("Mediation panel not configured", output.ToString());
		layer.SetLoggable(false);
		Assert.False(layer.IsLoggable());
		output.GetStringBuilder().Clear();
		// With logging off, a refused Show prints nothing at all.
		layer.Show();
		Assert.Equal(new[] { "sdk True" }, events);
		Assert.Equal(string.Empty, output.ToString());
	}

	[Fact]
	public void OfflineAnUnknownFakeTypeLeavesTheZoneUnset()
	{
		DradevexMediationLayer layer = Layer(false);
		Engine.Step();
		// Fake type 4 has no offline table, so no zone event is raised.
		layer.GetMediation("28", 4);
		Engine.Step();
		Assert.Equal(new[] { "sdk True" }, events);
	}

	[Fact]
	public void EachZoneCountsTenSessionsSharedOutByTheWeights()
	{
		DradevexMediationLayer layer = Ready(true, "28", 0);
		// Eleven shows: 5 AdMob, then 5 DradevexAds, then the 11th restarts the count at 1 and
		// goes back to AdMob, which is why PREFS_SESSIONS_28 ends at 1 and zone 29 is never
		// touched.
		for (int i = 0; i < 11; i++)
			layer.Show();
		string[] expected = Enumerable.Repeat("AdMob: shows interstitial", 5).Concat(Enumerable.Repeat("DradevexAds: shows interstitial 0", 5)).Concat(new[] { "AdMob: shows interstitial" }).ToArray();
		Assert.Equal(expected, Shown());
		Assert.Equal(11, events.Count(e => e == "show"));
		Assert.Equal(1, PlayerPrefs.GetInt("PREFS_SESSIONS_28", 0));
		Assert.Equal(0, PlayerPrefs.GetInt("PREFS_SESSIONS_29", 0));
	}

	// Incentivized: Unity Ads for sessions 1-3, then AdColony; plain video: only AdColony reports.
	[Theory]
	[InlineData(2, 4)]
	[InlineData(3, 1)]
	public void AWatchedVideoIsReportedOnce(int fakeType, int reports)
	{
		DradevexMediationLayer layer = Ready(false, "28", fakeType);
		for (int i = 0; i < 4; i++)
			layer.Show();
		Assert.Equal(4, Shown().Length);
		// For both video types, the fourth show lands on AdColony.
		Assert.Contains("AdColony", Shown().Last());
		Assert.Equal(Enumerable.Repeat("video True", reports), events.Where(e => e.StartsWith("video")));
	}

	[Fact]
	public void AnIncentivizedPlacementNotReadyFallsThroughToAdColony()
	{
		DradevexMediationLayer layer = Ready(false, "28", 2);
		// Marking the placement as not ready makes the Unity Ads check fail for the first session.
		UnityEngine.Advertisements.Advertisement.notReady.Add("rewardedVideoZone");
		layer.Show();
		Assert.StartsWith("AdColony: shows rewarded video", Assert.Single(Shown()));
		Assert.Equal(new[] { "video True", "show" }, events);
	}

	[Fact]
	public void VungleReportsAnUnfinishedVideoAndEmptyThenShowsNothing()
	{
		// Online, zone 29 reports an unfinished video and a show but prints no show line.
		DradevexMediationLayer layer = Ready(true, "29", 0);
		layer.Show();
		Assert.Equal(new[] { "video False", "show" }, events);
		Assert.Empty(Shown());
	}

	[Fact]
	public void DestroyBannersHidesTheAdMobBanner()
	{
		// No step is run, so this hides the banner before the SDKs are set up.
		Layer(true).DestroyBanners();
		Assert.Contains("AdMob: hides banner", output.ToString());
	}
}
