// Stand-ins for the ad SDKs AdsTest calls (Etcetera, Leadbolt's AppTracker, Chartboost, AdMob).
// No ad service here: each call logs the network and what it would do.
using System;

/// <summary>
/// Imitates the ad, alert and speech SDK calls by printing one line naming the network and the
/// action; unlike the real SDKs, these calls fetch, show and speak nothing.
/// </summary>
public static class EtceteraAndroid
{
	public static void initTTS()
	{
		Console.WriteLine("Etcetera: start text to speech");
	}

	public static void showAlert(string title, string message, string positiveButton, string negativeButton)
	{
		Console.WriteLine("Etcetera: alert " + title + ": " + message + " [" + positiveButton + "] [" + negativeButton + "]");
	}
}

public class AdmobAd
{
	static readonly AdmobAd instance = new AdmobAd();

	public static AdmobAd Instance()
	{
		return instance;
	}

	public void LoadInterstitialAd(bool value)
	{
		Console.WriteLine("AdMob: interstitial");
	}
}

namespace AppTrackerUnitySDK
{
	public static class AppTrackerAndroid
	{
		public static void startSession(string appId)
		{
			Console.WriteLine("Leadbolt: start session " + appId);
		}

		public static void loadModuleToCache(string placement)
		{
			Console.WriteLine("Leadbolt: cache module " + placement);
		}

		public static void loadModule(string placement)
		{
			Console.WriteLine("Leadbolt: show module " + placement);
		}
	}
}

namespace ChartboostSDK
{
	public class CBLocation
	{
		public static readonly CBLocation Default = new CBLocation("Default");
		readonly string name;

		CBLocation(string name)
		{
			this.name = name;
		}

		public override string ToString()
		{
			return name;
		}
	}

	public static class CBExternal
	{
		public static void init()
		{
			Console.WriteLine("Chartboost: init");
		}

		public static void cacheInterstitial(CBLocation location)
		{
			Console.WriteLine("Chartboost: cache interstitial at " + location);
		}

		public static void showInterstitial(CBLocation location)
		{
			Console.WriteLine("Chartboost: show interstitial at " + location);
		}
	}
}
