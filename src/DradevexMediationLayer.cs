/*
 * Decides which ad network shows an ad, using weighted tables fetched from a mediation server.
 * Awake makes the first instance the persistent singleton and requests the list of ad SDKs;
 * ParseSDKJSON hands a non-empty list to InitSDKs, which configures each named SDK and raises
 * OnMediationSDKInit. GetMediation then fetches the ad table for one zone, and ParseMediationJSON
 * stores it and raises OnMediationAdsInit. Show needs both steps done: it advances a per-zone
 * counter saved in PlayerPrefs and walks the table, calling DoShowAds for each entry until one is
 * shown. When either request fails, built-in JSON from DradevexMediationLayerConstants is parsed
 * instead, and video results are reported through OnMediationVideoShowed.
 */
using MiniJSON;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;

public class DradevexMediationLayer : MonoBehaviour
{

    //SingleTone
    public static DradevexMediationLayer instance = null;

    /// <summary>
    /// Called when the SDKs were initialized
    /// </summary>
    public delegate void MediationSDKInit(bool initialized);
    /// <summary>
    /// Raised by InitSDKs, always with true since the flag is set just before; not raised when the
    /// SDK list is empty or its status is not ok.
    /// </summary>
    public MediationSDKInit OnMediationSDKInit = null;

    public delegate void MediationAdsInit(bool initialized, string zone_id);
    /// <summary>
    /// Raised only when a zone's ad table has at least one entry, with true and the zone id passed
    /// to GetMediation.
    /// </summary>
    public MediationAdsInit OnMediationAdsInit = null;

    public delegate void MediationAdsShow();
    /// <summary>
    /// Raised at the end of Show once the table has been walked, whether or not an ad was shown;
    /// not raised when Show returns early.
    /// </summary>
    public MediationAdsShow OnMediationAdsShow = null;

    public delegate void MediationVideoShowed(bool finish);
    /// <summary>
    /// Receives true when a video was watched to the end and false when it was skipped, failed or
    /// could not play.
    /// </summary>
    public MediationVideoShowed OnMediationVideoShowed = null;

    //server mediation URL
    private string DRADEVEX_MEDIATION_URL = "https://mediation.example/sdk/service.php";

    private const string TAG = "DradevexMediationLayer:";

    private const int RESPONSE_BANNER = 0;	// Banner responses
    private const int RESPONSE_INTER = 1;	// Interstitial responses
    private const int RESPONSE_VIDEO_INCENT = 2;	// Video Incentivized responses
    private const int RESPONSE_VIDEO = 3;	// Video responses

    /// <summary>
    /// Ad table of the last parsed zone: each element is a dictionary from SDK name to a string
    /// whose first digit is a weight and whose remaining digits are ad type codes.
    /// </summary>
    private List<object> adsTable = new List<object>();
    /// <summary>
    /// SDK names from the configuration reply, matched case-insensitively against the JSON_AD_
    /// constants in InitSDKs.
    /// </summary>
    private List<object> sdksTable = new List<object>();

    /// <summary>
    /// Passed to Advertisement.Initialize as its test mode flag.
    /// </summary>
    private bool unityadsTesting = false;

    bool initializedSDKGang = false;
    bool initializedMediation = false;
    bool loggable = false;

    // The local times stored in the tables
    private int sessions = new int();

    /// <summary>
    /// Zone of the last GetMediation call; it keys the session counter in PlayerPrefs and is passed
    /// to OnMediationAdsInit.
    /// </summary>
    private string lastZoneID = string.Empty;

    //Adcolony method
    bool adsAvailableVungle = false;
    /// <summary>
    /// Set before an AdColony ad plays so OnVideoFinished can tell a plain video from an
    /// incentivized one.
    /// </summary>
    bool adsIncentivizedAdColony = false;
    bool adsIncentivizedVungle = false;

    //Fake variables
    int fakeType = 0; //0:interstitial, 1: banner, 2: incentivized, 3: video


    /// <summary>
    /// Singleton instance of the client-side script
    /// </summary>
    void Awake()
    {
        // The first instance becomes the singleton; any later copy destroys its own game object.
        if (instance == null)
        {
            instance = this;
        }
        else if (instance != this)
        {
            Destroy(gameObject);
        }
        DontDestroyOnLoad(gameObject);

        // Starts the configuration request right away, so SDK setup begins as soon as the object
        // wakes.
        this.getSDKSAndInit(DradevexMediationLayerConstants.APP_ID);

    }

    private void InitSDKs()
    {
        // SDKs are configured only while the flag is false; later calls skip straight to the
        // callback.
        if (!this.initializedSDKGang)
        {
            for (int x = 0; x < sdksTable.Count; x++)
            {
                // Names are lowercased before matching, so "AdColony" from the server matches the
                // "adcolony" constant; names matching no case are still logged as initialized but
                // nothing is configured for them.
                switch (sdksTable[x].ToString().ToLower())
                {
                    case DradevexMediationLayerConstants.JSON_AD_ADCOLONY: // AdColony
                        // Register delegate for ad availability change events.

                        AdColony.OnVideoFinished = OnVideoFinished;
                        AdColony.OnV4VCResult = OnV4VCResult;
                        AdColony.OnAdAvailabilityChange = AdAvailabilityChangeDelegate;

						AdColony.Configure("version:1.0,store:google",DradevexMediationLayerConstants.ANDROID_SDK_ADCOLONY_APP_ID, DradevexMediationLayerConstants.ANDROID_SDK_ADCOLONY_VIDEO_ID, DradevexMediationLayerConstants.ANDROID_SDK_ADCOLONY_INCENTIVIZED_ID);
                        break;
                    case DradevexMediationLayerConstants.JSON_AD_VUNLGE: // Vungle
                        break;
                    case DradevexMediationLayerConstants.JSON_AD_UNITYADS: // UnityAds
						// UnityAds is initialized only on platforms where Advertisement reports
						// support.
						if (Advertisement.isSupported) {
							Advertisement.Initialize (DradevexMediationLayerConstants.ANDROID_SDK_UNITYADS_APP_ID,unityadsTesting);
						}
                        break;
                    case DradevexMediationLayerConstants.JSON_AD_ADMOB: // AdMob
                        // AdMob has no setup step here beyond preloading an interstitial, so one
                        // can be ready for the first Show.
                        RefreshAdMob();
                        break;
                    case DradevexMediationLayerConstants.JSON_AD_MOBUSIADS:
                        break;
                }
				this.DebugLog( TAG + "SDK initialized " + sdksTable[x].ToString());
            }

            this.initializedSDKGang = true;
            this.DebugLog(TAG + " SDK Gang init successfully");
        }

        //Call Delegate Methods
        if (OnMediationSDKInit != null)
        {
            OnMediationSDKInit.Invoke(this.initializedSDKGang);
        }

    }

    /// <summary>
    /// Get the SDKS available
    /// </summary>   
    public void getSDKSAndInit(string app_ID)
    {
        // Clearing the flag lets InitSDKs configure the SDKs again and makes Show refuse to run
        // until the new reply is parsed.
        this.initializedSDKGang = false;

        WWWForm form = new WWWForm();

        form.AddField("getConfig", "1");
        form.AddField("appId", app_ID);

        WWW www;
        www = new WWW(DRADEVEX_MEDIATION_URL, form);

        StartCoroutine(WaitForRequestGetSDSK(www));
    }

    private IEnumerator WaitForRequestGetSDSK(WWW www)
    {
        yield return www;

        if (www.error == null)
        {
            this.ParseSDKJSON(www.text);
        } else
        {
            // On a network error the built-in list of five SDK names is parsed instead, so all of
            // them are still configured.
            this.ParseSDKJSON(DradevexMediationLayerConstants.MEDIATION_FAKE_SDKS);
        }
    }

    private void ParseSDKJSON(string jsonString)
    {
        this.DebugLog(TAG + " " + jsonString);

        var _result = Json.Deserialize(jsonString) as Dictionary<string, object>;
        // The reply must be an object with a status string and, when status is ok, a data list of
        // SDK names.
        string status = (string)_result["status"];
        if (status.Equals("ok"))
        {		
            sdksTable = (List<object>)_result["data"];
            // An empty list or a failed status only logs, leaving initializedSDKGang false and
            // OnMediationSDKInit unraised.
            if (sdksTable.Count > 0)
            {
                this.DebugLog(TAG + " SDKs initialization OK");
                this.InitSDKs();
            }
            else
            {
                this.DebugLog(TAG + " SDKs panel not configured");
            }
        }
        else
        {
            this.DebugLog(TAG + " SDKs initialization failed");
        }

    }

    private void RefreshAdMob()
    {
        // Only Android and iPhone preload an interstitial; other platforms do nothing.
        switch (Application.platform)
        {
            case RuntimePlatform.Android:
                AdMobAds.instance.loadInterstitial(DradevexMediationLayerConstants.ANDROID_SDK_ADMOB_INTERSTITIAL);
                break;
            case RuntimePlatform.IPhonePlayer:
                AdMobAds.instance.loadInterstitial(DradevexMediationLayerConstants.ANDROID_SDK_ADMOB_INTERSTITIAL);
                break;
        }
    }

    private void RefreshDradevexAd()
    {
        switch (Application.platform)
        {
            case RuntimePlatform.Android:
                DradevexAdSDK.LoadAd(DradevexMediationLayerConstants.ANDROID_SDK_MOBUSIADS_INTERSTITIAL_ZONE_ID, 0);
                break;
            case RuntimePlatform.IPhonePlayer:
                DradevexAdSDK.LoadAd(DradevexMediationLayerConstants.ANDROID_SDK_MOBUSIADS_INTERSTITIAL_ZONE_ID, 0);
                break;
        }
    }

    /// <summary>
    /// Call Mediation service (ZoneID)
    /// </summary>
    public void GetMediation(string zoneId, int fake_type)
    {
        // Cleared until the new zone's table is parsed, so Show refuses to run in between.
        this.initializedMediation = false;

        this.lastZoneID = zoneId;

        // Remembered so that a failed request can fall back to the matching built-in table, using
        // the MEDIATION_FAKE_ values.
        fakeType = fake_type;

        WWWForm form = new WWWForm();

        form.AddField("mkt", "MED_");
        form.AddField("id_zone", zoneId);

        WWW www;
        www = new WWW(DRADEVEX_MEDIATION_URL, form);
        StartCoroutine(WaitForRequestGetMediation(www));
    }

    private IEnumerator WaitForRequestGetMediation(WWW www)
    {
        yield return www;

        if (www.error == null)
        {
            this.ParseMediationJSON(www.text);
        } else
        {

            // A fakeType matching none of the four constants leaves the mediation uninitialized.
            if (fakeType == DradevexMediationLayerConstants.MEDIATION_FAKE_BANNER)
            {
                this.ParseMediationJSON(DradevexMediationLayerConstants.MEDIATION_FAKE_ADS_BANNER);
            }
            else if (fakeType == DradevexMediationLayerConstants.MEDIATION_FAKE_INTERSTITIAL)
            {
                this.ParseMediationJSON(DradevexMediationLayerConstants.MEDIATION_FAKE_ADS_INTERSTITIAL);
            }
            else if (fakeType == DradevexMediationLayerConstants.MEDIATION_FAKE_VIDEO_INCENT)
            {
                this.ParseMediationJSON(DradevexMediationLayerConstants.MEDIATION_FAKE_ADS_VIDEO_INCENT);
            }
            else if (fakeType == DradevexMediationLayerConstants.MEDIATION_FAKE_VIDEO)
            {
                this.ParseMediationJSON(DradevexMediationLayerConstants.MEDIATION_FAKE_ADS_VIDEO);
            }

        }
    }

    private void ParseMediationJSON(string jsonString)
    {

        this.DebugLog(TAG + " " + jsonString);

        var _result = Json.Deserialize(jsonString) as Dictionary<string, object>;
        string status = (string)_result["status"];
        if (status.Equals("ok"))
        {		
            adsTable = (List<object>)_result["ads"];
            // An empty ads list keeps initializedMediation false and raises no callback, so Show
            // keeps refusing.
            if (adsTable.Count > 0)
            {
                this.initializedMediation = true;
                this.DebugLog(TAG + " Mediation configuration OK");

                if (this.OnMediationAdsInit != null)
                {
                    this.OnMediationAdsInit.Invoke(this.initializedMediation, this.lastZoneID);
                }

            } else
            {
                this.DebugLog(TAG + " Mediation panel not configured");
            }
        }
        else
        {
            this.DebugLog(TAG + " Mediation configuration failed");
        }
		
    }

    /**
	* Activate or deactivate log
	*/
    public void SetLoggable(bool loggable)
    {
        this.loggable = loggable;
    }

    public bool IsLoggable()
    {
        return this.loggable;
    }


    public bool IsInitiliazed()
    {
        return initializedSDKGang;
    }

    /// <summary>
    /// Destry Banners from AdMob
    /// </summary>
    public void DestroyBanners()
    {

        switch (Application.platform)
        {
            case RuntimePlatform.Android:
                AdMobAds.instance.hideBanner();
                break;
            case RuntimePlatform.IPhonePlayer:
                AdMobAds.instance.hideBanner();
                break;
        }
    }

    /// <summary>
    /// Shows the interstitial/banner/incentivized/video, with probability in tables
    /// </summary>
    public void Show()
    {
        //Assert sdks gang and mediation are initilized
        if (!this.initializedSDKGang)
        {
            // Show needs the SDK list and a zone table first; otherwise it logs and returns
            // without raising OnMediationAdsShow.
            this.DebugLog(TAG + " you MUST call GetSDKS(app_id) method first");
            return;
        }
        if (!this.initializedMediation)
        {
            this.DebugLog(TAG + " you MUST call GetMediation(zone_id) method first");
            return;
        }

        // The counter is kept per zone and cycles through 1 to 10: a stored 10 is reset to 0
        // before the increment, so calls yield 1, 2, up to 10, then 1 again, and each value is
        // saved right away.
        sessions = PlayerPrefs.GetInt(DradevexMediationLayerConstants.PREFS_SESSIONS + "_" + this.lastZoneID, 0);
        if (sessions >= 10)
        {
            sessions = 0;
        }

        sessions = sessions + 1;

        PlayerPrefs.SetInt(DradevexMediationLayerConstants.PREFS_SESSIONS + "_" + this.lastZoneID, this.sessions);

        // Weights add up across every entry, so each SDK owns a slice of the 1 to 10 cycle; with
        // the built-in banner table of two entries of weight 5, sessions 1 to 5 fall to the first
        // SDK and 6 to 10 to the second.
        int cumulativePercent = 0;

        bool showedSomeMediationAd = false;

        // The second pass keeps adding to cumulativePercent rather than restarting, so earlier
        // entries become fallbacks; with the built-in interstitial table at session 7, if AdMob
        // has no interstitial ready, the second pass gives the first entry a total of 15 and shows
        // it.
        for (int j = 0; j < 2; j++)
        {
            if (!showedSomeMediationAd)
            {
                for (int i = 0; i < adsTable.Count; i++)
                {
                    if (!showedSomeMediationAd)
                    {
                        Dictionary<string, object> adType = (Dictionary<string, object>)adsTable[i];

                        foreach (KeyValuePair<string, object> sdk in adType)
                        {
                            // A value needs a weight digit plus at least one type code; shorter
                            // values are skipped without adding to the weight.
                            if (sdk.Value.ToString().Length >= 2)
                            {
                                this.DebugLog(TAG + "SDK+Type " + sdk.Key + " " + sdk.Value);

                                // The first character must be a digit; 0 counts as weight 10, so a
                                // single entry with weight 0 covers the whole cycle.
                                int percent = int.Parse(sdk.Value.ToString().Substring(0, 1));
                                if (percent == 0) percent = 10;
                                cumulativePercent = cumulativePercent + percent;

                                this.DebugLog(TAG + "Percent+Session " + cumulativePercent + " " + sessions);

                                if (DoShowAds(cumulativePercent, sdk.Key, sdk.Value))
                                {
                                    this.DebugLog(TAG + "Ads showed " + sdk.Key);
                                    showedSomeMediationAd = true;
                                    // The break only leaves this entry's dictionary;
                                    // showedSomeMediationAd makes the outer loops skip the rest.
                                    break;
                                }
                            }
                            else
                            {
                                this.DebugLog(TAG + " Skypping " + sdk.Key);
                            }
                        }
                    }
                }
            }
        }

        // A new AdMob interstitial and a new ad from the DradevexAdSDK interstitial zone are
        // requested after every Show, whether or not one was used.
        RefreshAdMob();
        RefreshDradevexAd();

        //Call Delegate Methods
        if (OnMediationAdsShow != null)
        {
            OnMediationAdsShow.Invoke();
        }
    }

    /// <summary>
    /// Shows Ads
    /// </summary>
    private bool DoShowAds(int percent, string key, object value)
    {
        // Drops the weight digit and keeps the type codes, which are tested with Contains; a value
        // like "513" carries codes 1 and 3, and each SDK case checks its types in a fixed order,
        // trying only the first that matches.
        string types = value.ToString().Substring(1, value.ToString().Length - 1);

        // An entry is tried only while the session number is within the cumulative weight;
        // otherwise it returns false so Show moves on.
        if (sessions <= percent)
        {
            switch (key.ToLower())
            {
                // An "empty" entry counts as shown without showing anything, so its slice of the
                // cycle shows no ad.
                case DradevexMediationLayerConstants.JSON_EMPTY:
                    return true;
                case DradevexMediationLayerConstants.JSON_AD_ADCOLONY:

                    string appAndroidAdColonyVideoZoneID = DradevexMediationLayerConstants.ANDROID_SDK_ADCOLONY_VIDEO_ID;
                    string appAndroidAdColonyIncentivizedZoneID = DradevexMediationLayerConstants.ANDROID_SDK_ADCOLONY_INCENTIVIZED_ID;

                    // Video is checked before incentivized, and only the first listed type in that
                    // order is attempted; if its zone has no video ready the case logs and returns
                    // false.
                    if (types.Contains(DradevexMediationLayerConstants.TYPE_VIDEO))
                    {
                        if (AdColony.IsVideoAvailable(appAndroidAdColonyVideoZoneID))
                        {
                            adsIncentivizedAdColony = false;
                            AdColony.ShowVideoAd(appAndroidAdColonyVideoZoneID);
                            return true;
                        }
                    }
                    else
                    if (types.Contains(DradevexMediationLayerConstants.TYPE_INCENTIVIZED))
                    {
                        if (AdColony.IsVideoAvailable(appAndroidAdColonyIncentivizedZoneID))
                        {
                            adsIncentivizedAdColony = true;
                            AdColony.ShowV4VC(false, appAndroidAdColonyIncentivizedZoneID);
                            return true;
                        }
                    }
                    this.DebugLog(TAG + " AdColony not available");
                    break;
                case DradevexMediationLayerConstants.JSON_AD_ADMOB:

                    if (types.Contains(DradevexMediationLayerConstants.TYPE_BANNER))
                    {
                        // A banner request counts as shown at once, without waiting for the banner
                        // to load.
                        AdMobAds.instance.loadBanner(DradevexMediationLayerConstants.ANDROID_SDK_ADMOB_BANNER);

                        return true;
                    }
                    else
                    if (types.Contains(DradevexMediationLayerConstants.TYPE_INTERSTITIAL))
                    {

                        // The interstitial counts only when AdMob reports one loaded, which
                        // RefreshAdMob requests ahead of time.
                        if (AdMobAds.instance.ads_interstitial_available_AdMob)
                        {
                            AdMobAds.instance.showInterstitial();
                            return true;
                        }

                    }
                    this.DebugLog(TAG + " AdMob not available");
                    break;
                case DradevexMediationLayerConstants.JSON_AD_MOBUSIADS:

                    if (types.Contains(DradevexMediationLayerConstants.TYPE_BANNER))
                    {
                        DradevexAdSDK.LoadAd(DradevexMediationLayerConstants.ANDROID_SDK_MOBUSIADS_BANNER_ZONE_ID, DradevexMediationLayerConstants.MOBUSIADS_ANDROID_BANNER_POSITON);
                        return true;
                    }
                    else
                    if (types.Contains(DradevexMediationLayerConstants.TYPE_INTERSTITIAL))
                    {
                        // DradevexAdSDK is asked to show without an availability check, so this
                        // entry always counts as shown.
                        DradevexAdSDK.showDradevexAd(DradevexMediationLayerConstants.ANDROID_SDK_MOBUSIADS_INTERSTITIAL_ZONE_ID);
                        return true;
                    
                    }
                    this.DebugLog(TAG + " DradevexAds not available");
                    break;
                case DradevexMediationLayerConstants.JSON_AD_UNITYADS:

                    if (types.Contains(DradevexMediationLayerConstants.TYPE_VIDEO))
                    {
						// Returns true as soon as the video starts; the result arrives later in
						// the callback, where only a finished plain video is logged and
						// OnMediationVideoShowed is not raised.
						if (Advertisement.IsReady())
						{
							Advertisement.Show("defaultZone", new UnityEngine.Advertisements.ShowOptions
								{
								resultCallback = delegate(ShowResult result) {

								switch (result)
								{
								case UnityEngine.Advertisements.ShowResult.Finished: FlurryManager.SendFlurryEventUnity(DradevexMediationLayerConstants.VIDEO_UNITYADS_WATCHED); break;
								case UnityEngine.Advertisements.ShowResult.Skipped: break;
								case UnityEngine.Advertisements.ShowResult.Failed: break;
								}


								}
							});

							return true;
						}
                    } else
                    if (types.Contains(DradevexMediationLayerConstants.TYPE_INCENTIVIZED) && Advertisement.IsReady("rewardedVideoZone"))
                    {
						Advertisement.Show("rewardedVideoZone", new UnityEngine.Advertisements.ShowOptions
							{
							resultCallback = delegate(ShowResult result) {
							
							switch (result)
							{
							// For the rewarded zone every outcome is forwarded, with true only for
							// a finished video, and a Flurry event is sent on finish.
							case UnityEngine.Advertisements.ShowResult.Finished: onVideoPlayed (true); FlurryManager.SendFlurryEventUnity(DradevexMediationLayerConstants.INCENTIVIZED_UNITYADS_WATCHED); break;
							case UnityEngine.Advertisements.ShowResult.Skipped: onVideoPlayed (false); break;
							case UnityEngine.Advertisements.ShowResult.Failed: onVideoPlayed (false); break;
							}
							
							
							}
						});
						return true;
		

                    }
                    this.DebugLog(TAG + " UnityAds not available");
                    break;
                case DradevexMediationLayerConstants.JSON_AD_VUNLGE:
					// Vungle has no show call: it reports an unfinished video and returns false,
					// so Show goes on to the next entry.
					onVideoPlayed (false);
                    this.DebugLog(TAG + " Vungle not available");
                    break;
            }
        }
        return false;
    }

    /// <summary>
    /// DebugLog
    /// </summary>
    private void DebugLog(string message)
    {
        // Messages are written only after SetLoggable(true).
        if (this.loggable)
        {
            Debug.Log(TAG + " " + message);
        }
    }

    /*      Controller     */

    void OnVideoFinished(bool ad_was_shown)
    {

        // Only plain AdColony videos are reported here, as finished; incentivized plays are
        // reported by OnV4VCResult.
        if (!adsIncentivizedAdColony)
        {
            FlurryManager.SendFlurryEventUnity(DradevexMediationLayerConstants.VIDEO_ADCOLONY_WATCHED);
            onVideoPlayed(true);
        }
    }

    /// <summary>
    /// Called when V4VC completes for incentivized.
    /// </summary>
    void OnV4VCResult(bool success, string name, int amount)
    {
        // success decides the result passed on; the name and amount of the reward are not used.
        if (success)
        {
            FlurryManager.SendFlurryEventUnity(DradevexMediationLayerConstants.INCENTIVIZED_ADCOLONY_WATCHED);
            onVideoPlayed(true);
        } else
        {
            onVideoPlayed(false);
        }
    }

    private void AdAvailabilityChangeDelegate(bool available, string zone_id)
    {
    }

    private void onVideoPlayed(bool finished)
    {
        // With no listener assigned, results are dropped.
        if (OnMediationVideoShowed != null)
        {
            OnMediationVideoShowed.Invoke(finished);
        }
    }
}

/// <summary>
/// Values shared by the mediation layer: SDK names, type codes and built-in fallback replies must
/// match what the server sends.
/// </summary>
public class DradevexMediationLayerConstants
{
	
	//BANNER PARAM
	public const int MOBUSIADS_ANDROID_BANNER_POSITON = 1; //BOTTOM/TOP
	public const int MOBUSIADS_IOS_BANNER_POSITON = 1; //BOTTOM/TOP

	//FLURRY EVENTS
	public const string INCENTIVIZED_ADCOLONY_WATCHED	= "INCENTIVIZED_ADCOLONY_WATCHED";
	public const string VIDEO_ADCOLONY_WATCHED			= "VIDEO_ADCOLONY_WATCHED";

	public const string INCENTIVIZED_VUNGLE_WATCHED		= "INCENTIVIZED_VUNGLE_WATCHED";
	public const string VIDEO_VUNGLE_WATCHED			= "VIDEO_VUNGLE_WATCHED";

	public const string INCENTIVIZED_UNITYADS_WATCHED	= "INCENTIVIZED_UNITYADS_WATCHED";
	public const string VIDEO_UNITYADS_WATCHED			= "VIDEO_UNITYADS_WATCHED";
	
	//JSON CONSTANST
	public const string JSON_EMPTY				= "empty";
	/// <summary>
	/// Compared with lowercased server names, so these stay lowercase.
	/// </summary>
	public const string JSON_AD_ADCOLONY 		= "adcolony";
	public const string JSON_AD_ADMOB 			= "admob";
	public const string JSON_AD_MOBUSIADS 		= "dradevexads";
	public const string JSON_AD_UNITYADS 		= "unityads";
	public const string JSON_AD_VUNLGE 			= "vungle";
	
	/// <summary>
	/// Single-digit codes looked up with Contains in the characters after an ad table weight.
	/// </summary>
	public const string TYPE_BANNER			= "0";
	public const string TYPE_INTERSTITIAL 	= "1";
	public const string TYPE_INCENTIVIZED 	= "2";
	public const string TYPE_VIDEO 			= "3";

	//FAKES AND MOCKS
	public const int MEDIATION_FAKE_INTERSTITIAL	=	0;
	/// <summary>
	/// Matched against the fake_type passed to GetMediation to pick a fallback ad table.
	/// </summary>
	public const int MEDIATION_FAKE_BANNER			=	1;
	public const int MEDIATION_FAKE_VIDEO_INCENT	=	2;
	public const int MEDIATION_FAKE_VIDEO			=	3;

    //PLAYERPREFS_SESSIONS
    public const string PREFS_SESSIONS = "PREFS_SESSIONS";
	/// <summary>
	/// Fallback replies used when a request fails; in each ads value the first digit is the weight
	/// and the rest are type codes, so "50" is weight 5, banner.
	/// </summary>
	public const string MEDIATION_FAKE_SDKS			= "{\"status\":\"ok\",\"data\":[\"UnityAds\",\"AdColony\",\"DradevexAds\",\"Vungle\",\"AdMob\"]}";
    
    
    //BANNER
    public const string MEDIATION_FAKE_ADS_BANNER		= "{\"status\":\"ok\",\"ads\":[{\"DradevexAds\":\"50\"},{\"AdMob\":\"50\"}]}";
        
    //INTERSTITIAL
    public const string MEDIATION_FAKE_ADS_INTERSTITIAL	= "{\"status\":\"ok\",\"ads\":[{\"DradevexAds\":\"51\"},{\"AdMob\":\"51\"}]}";
	
    //INCENTIVIZED
	public const string MEDIATION_FAKE_ADS_VIDEO_INCENT	= "{\"status\":\"ok\",\"ads\":[{\"UnityAds\":\"32\"},{\"AdColony\":\"42\"},{\"Vungle\":\"32\"}]}";
    
	//VIDEO
	public const string MEDIATION_FAKE_ADS_VIDEO		= "{\"status\":\"ok\",\"ads\":[{\"UnityAds\":\"33\"},{\"AdColony\":\"43\"},{\"Vungle\":\"33\"}]}";

	//APP_ID
    public static string APP_ID = "YOUR_MEDIATION_APP_ID";

	//VUNGLE ANDROID IDS
	public static string ANDROID_SDK_VUNGLE_APP_ID 					= "0";

	//ADCOLONY ANDROID IDS
	public static string ANDROID_SDK_ADCOLONY_APP_ID				= "0";
//	REAL ZONES
    public static string ANDROID_SDK_ADCOLONY_VIDEO_ID = "0";
    public static string ANDROID_SDK_ADCOLONY_INCENTIVIZED_ID = "0";

    //UNITYADS ANDROID IDS
	public static string ANDROID_SDK_UNITYADS_APP_ID                = "YOUR_UNITYADS_ANDROID_GAME_ID";

	//MOBUSIADS ANDROID IDS
	public static string ANDROID_SDK_MOBUSIADS_BANNER_ZONE_ID		= "0";
	public static string ANDROID_SDK_MOBUSIADS_INTERSTITIAL_ZONE_ID = "0";

	//ADMOB ANDROID IDS
	public static string ANDROID_SDK_ADMOB_BANNER                   = "YOUR_ADMOB_ANDROID_BANNER_ID";
	public static string ANDROID_SDK_ADMOB_INTERSTITIAL             = "YOUR_ADMOB_ANDROID_INTERSTITIAL_ID";

	//VUNGLE IOS IDS
	public static string IOS_SDK_VUNGLE_APP_ID 						= "0";
	
	//ADCOLONY IOS IDS
	public static string IOS_SDK_ADCOLONY_APP_ID					= "0";
	//REAL ZONES
	public static string IOS_SDK_ADCOLONY_VIDEO_ID					= "0";
	public static string IOS_SDK_ADCOLONY_INCENTIVIZED_ID			= "0";

    //UNITYADS IOS IDS
	public static string IOS_SDK_UNITYADS_APP_ID = "YOUR_UNITYADS_IOS_GAME_ID";
	
	//MOBUSIADS IOS IDS
	public static string IOS_SDK_MOBUSIADS_BANNER_ZONE_ID			= "0";
	public static string IOS_SDK_MOBUSIADS_INTERSTITIAL_ZONE_ID		= "0";

    //ADMOB IOS IDS
	public static string IOS_SDK_ADMOB_BANNER                       = "YOUR_ADMOB_IOS_BANNER_ID";
	public static string IOS_SDK_ADMOB_INTERSTITIAL                 = "YOUR_ADMOB_IOS_INTERSTITIAL_ID";

	public static string MEDIATION_APP_ID_TEST = "YOUR_MEDIATION_TEST_APP_ID";
	public static string MEDIATION_ZONE_ID_TEST = "28";
}
