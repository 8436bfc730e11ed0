/*
 * Static helpers that start ad sessions on Android, show or cache interstitials from several ad
 * libraries, and open store pages or an exit alert. InitializAds starts the Leadbolt session and
 * caches the "inapp" module that _ShowLeadboltIntertestial later loads. LoadAdnetwork switches
 * between Leadbolt and AdMob on each call, using a flag kept in PlayerPrefs.
 */
using UnityEngine;

public class AdsTest 
{
    public static string UnityAdsId = "YOUR_UNITY_ADS_ID";
    public static string LeadboltAppID = "YOUR_LEADBOLT_APP_ID";
    public static string FlurryAnalyticsID = string.Empty;
    public static string AdColonyAppID = string.Empty;
    public static string AdColonyAppVersion = "version:1.0,store:google";
    public static string AdColonyZoneID = string.Empty;
    public static string AdTapsyID = string.Empty;    
    public static string _AppName = "Taxi Driver 3D Snow Season";
    public static string _AppPackage = "com.evvora.taxi.driver3d.snow.season";
    public static string _Email = string.Empty;
    public static string _Build_Version = "1,1.0";

    /// <summary>
    /// Does nothing on platforms other than Android. On Android it also sets up text-to-speech
    /// before starting the ad libraries.
    /// </summary>
    public static void InitializAds()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            EtceteraAndroid.initTTS();
            AppTrackerUnitySDK.AppTrackerAndroid.startSession(AdsTest.LeadboltAppID);
            AppTrackerUnitySDK.AppTrackerAndroid.loadModuleToCache("inapp");
            ChartboostSDK.CBExternal.init();            
        }
    }
    /// <summary>
    /// Despite its name, this only asks AdMob to load an interstitial.
    /// </summary>
    public static void _ShowAdmobIntertitial()
    {
        AdmobAd.Instance().LoadInterstitialAd(false);
    }   

    public static void _ShowChartboostIntertitial()
    {
        ChartboostSDK.CBExternal.showInterstitial(ChartboostSDK.CBLocation.Default);
    }
  
    public static void _ShowLeadboltIntertestial()
    {
        AppTrackerUnitySDK.AppTrackerAndroid.loadModule("inapp");
    }

    /// <summary>
    /// Caches at the same default location that _ShowChartboostIntertitial shows from.
    /// </summary>
    public static void _LoadChartboostGameOver()
    {
        ChartboostSDK.CBExternal.cacheInterstitial(ChartboostSDK.CBLocation.Default);
    }


    /// <summary>
    /// Does the same as LoadLeadBolt but without the Android check.
    /// </summary>
    public static void LoadLeadbolt()
    {
        AppTrackerUnitySDK.AppTrackerAndroid.startSession(AdsTest.LeadboltAppID);
        AppTrackerUnitySDK.AppTrackerAndroid.loadModuleToCache("inapp");
    }

    /// <summary>
    /// With "Adflag" at 0, which is also what an unset key returns, it stores 1 and shows Leadbolt.
    /// With 1 it loads AdMob and stores 0. Any other stored value does nothing.
    /// </summary>
    public static void LoadAdnetwork()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            if (PlayerPrefs.GetInt("Adflag") == 0)
            {
                PlayerPrefs.SetInt("Adflag", 1);
                _ShowLeadboltIntertestial();
            }
            else if (PlayerPrefs.GetInt("Adflag") == 1)
            {
                AdmobAd.Instance().LoadInterstitialAd(false);
                PlayerPrefs.SetInt("Adflag", 0);               
            }
        }
    }
    /// <summary>
    /// Only shows the alert. This method does not act on the chosen button.
    /// </summary>
    public static void ExitDialog()
    {
        EtceteraAndroid.showAlert("Alert", "Are You Sure You Want to Exit?", "Yes", "Not Now");
    }

    public static void MoreApps()
    {
        Application.OpenURL("market://search?q=pub:EvvoRa");
    }

    /// <summary>
    /// Opens the store page built from _AppPackage, and only on Android.
    /// </summary>
    public static void RateUs()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            Application.OpenURL("market://details?id=" + _AppPackage);
        }
    }
    public static void LoadLeadBolt()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            AppTrackerUnitySDK.AppTrackerAndroid.startSession(AdsTest.LeadboltAppID);
            AppTrackerUnitySDK.AppTrackerAndroid.loadModuleToCache("inapp");
        }
    }
}
