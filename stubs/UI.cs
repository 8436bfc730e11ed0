// Stand-in for UnityEngine.UI (Text, Image, Button) and Unity Ads. No ad service here: the ads log.
using System;

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
	}

	public class Image : Behaviour
	{
		public Sprite sprite;
	}

	public class Button : Behaviour { }
}

namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		static bool ready;

		public static void Initialize(string appId)
		{
			Initialize(appId, false);
		}

		public static void Initialize(string appId, bool testMode)
		{
			ready = true;
			Console.WriteLine("Unity Ads: initialise " + appId);
		}

		public static bool isReady()
		{
			return ready;
		}

		public static void Show()
		{
			Console.WriteLine("Unity Ads: show an ad");
		}
	}
}
