// A plain stand-in of the Google Mobile Ads plug-in: every load succeeds at once, and an ad that is
// shown is closed at once, as a player closing it would. Each call prints what it was asked.
using System;
#pragma warning disable CS0067 // events that an ad shown here never raises
using System.Collections.Generic;

namespace GoogleMobileAds.Api
{
	public enum AdPosition { Top }

	public enum Gender { Male }

	public class AdSize
	{
		public static AdSize Banner = new AdSize();
	}

	public class AdFailedToLoadEventArgs : EventArgs
	{
		public string Message;
	}

	public class Reward
	{
		public string Type;
		public double Amount;
	}

	public class AdRequest
	{
		public const string TestDeviceSimulator = "SIMULATOR";
		public string targeting;

		public class Builder
		{
			List<string> items = new List<string>();
			public Builder AddTestDevice(string id) { items.Add("test device " + id); return this; }
			public Builder AddKeyword(string word) { items.Add("keyword " + word); return this; }
			public Builder SetGender(Gender gender) { items.Add("gender " + gender); return this; }
			public Builder SetBirthday(DateTime day) { items.Add("birthday " + day.ToString("yyyy-MM-dd")); return this; }
			public Builder TagForChildDirectedTreatment(bool child) { items.Add("child directed " + child); return this; }
			public Builder AddExtra(string key, string value) { items.Add(key + " " + value); return this; }
			public AdRequest Build() { return new AdRequest { targeting = string.Join(", ", items) }; }
		}
	}

	public class BannerView
	{
		string name;
		public event EventHandler<EventArgs> OnAdLoaded, OnAdOpening, OnAdClosed, OnAdLeavingApplication;
		public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

		/// <summary>
		/// The size argument is ignored here, while the plug-in uses it for the banner's
		/// dimensions.
		/// </summary>
		public BannerView(string adUnitId, AdSize size, AdPosition position) { name = "AdMob banner " + adUnitId + " at " + position; }

		public void LoadAd(AdRequest request)
		{
			Console.WriteLine(name + " requested: " + request.targeting);
			// OnAdLoaded runs inside LoadAd here, before it returns; the plug-in raises it later,
			// after the network answers.
			OnAdLoaded?.Invoke(this, EventArgs.Empty);
		}

		public void Show() { Console.WriteLine(name + " shown"); }

		public void Hide() { Console.WriteLine(name + " hidden"); }

		public void Destroy() { Console.WriteLine(name + " destroyed"); }
	}

	public class InterstitialAd
	{
		string name;
		bool loaded;
		public event EventHandler<EventArgs> OnAdLoaded, OnAdOpening, OnAdClosed, OnAdLeavingApplication;
		public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

		public InterstitialAd(string adUnitId) { name = "AdMob interstitial " + adUnitId; }

		public void LoadAd(AdRequest request)
		{
			Console.WriteLine(name + " requested: " + request.targeting);
			loaded = true;
			OnAdLoaded?.Invoke(this, EventArgs.Empty);
		}

		public bool IsLoaded() { return loaded; }

		public void Destroy() { Console.WriteLine(name + " destroyed"); }

		public void Show()
		{
			Console.WriteLine(name + " shown");
			loaded = false;
			OnAdOpening?.Invoke(this, EventArgs.Empty);
			OnAdClosed?.Invoke(this, EventArgs.Empty);
		}
	}
}
