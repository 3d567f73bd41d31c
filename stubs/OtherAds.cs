// Plain stand-ins of the Heyzap, StartApp and Unity Ads networks and of the phone's share sheet:
// each call prints what it was asked, and every ad is there at once.
using System;

namespace Heyzap
{
	public static class HeyzapAds
	{
		public const int FLAG_NO_OPTIONS = 0;
		public static void start(string publisherId, int flags) { Console.WriteLine("Heyzap started for " + publisherId); }
	}

	public static class HZInterstitialAd
	{
		public static void fetch() { Console.WriteLine("Heyzap interstitial fetched"); }
		public static void show() { Console.WriteLine("Heyzap interstitial shown"); }
	}
}

namespace StartApp
{
	public static class StartAppWrapper
	{
		public static void init() { Console.WriteLine("StartApp started"); }
		public static void loadAd() { Console.WriteLine("StartApp ad loaded"); }
		public static void showAd() { Console.WriteLine("StartApp ad shown"); }
	}
}

namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		static bool initialized;
		public static void Initialize(string gameId) { initialized = true; Console.WriteLine("Unity Ads started for " + gameId); }
		public static bool isReady() { return initialized; }
		public static void Show() { Console.WriteLine("Unity Ads ad shown"); }
	}
}

public static class SocialNetworks
{
	public static void ShareURL(string title, string url) { Console.WriteLine("Share: " + title + " " + url); }
}
