using UnityEngine;
using GoogleMobileAds;
using GoogleMobileAds.Api;
using System;


public class InterstitialAdShow : MonoBehaviour
{
    private InterstitialAd interstitial;
    private static InterstitialAdShow InterstitialAdShow_instance;



    public static InterstitialAdShow Instance
    {
        get
        {
            if (InterstitialAdShow_instance == null)
            {
                InterstitialAdShow_instance = GameObject.FindObjectOfType<InterstitialAdShow>();

                DontDestroyOnLoad(InterstitialAdShow_instance.gameObject);
            }

            return InterstitialAdShow_instance;
        }
    }

    void Awake()
    {
        // Singleton pattern implementation

        if (InterstitialAdShow_instance == null)
        {
            InterstitialAdShow_instance = this;

            DontDestroyOnLoad(this);
        }

        else if (this != InterstitialAdShow_instance)
        {
            Destroy(gameObject);
        }

        RequestInterstitial();
    }



    private void RequestInterstitial()
    {
        #if UNITY_ANDROID
				string adUnitId = "YOUR_ANDROID_INTERSTITIAL_AD_UNIT_ID";
#elif UNITY_IPHONE
				string adUnitId = "INSERT_IOS_INTERSTITIAL_AD_UNIT_ID_HERE";
#else
				string adUnitId = "unexpected_platform";
#endif
				if (interstitial != null)
						interstitial.Destroy();
				// Initialize an InterstitialAd.
				interstitial = new InterstitialAd(adUnitId);
				// Register for ad events.
				interstitial.OnAdLoaded += HandleInterstitialLoaded;
				interstitial.OnAdFailedToLoad += HandleInterstitialFailedToLoad;
				interstitial.OnAdOpening += HandleInterstitialOpened;
				interstitial.OnAdClosed += HandleInterstitialClosed;
				interstitial.OnAdLeavingApplication += HandleInterstitialLeftApplication;
				// Load an interstitial ad.
				interstitial.LoadAd(createAdRequest());
    }

// Returns an ad request with custom ad targeting.
    private AdRequest createAdRequest()
    {
        return new AdRequest.Builder()
                .AddTestDevice(AdRequest.TestDeviceSimulator)
                .AddTestDevice("0123456789ABCDEF0123456789ABCDEF")
                .AddKeyword("game")
                .SetGender(Gender.Male)
                .SetBirthday(new DateTime(1985, 1, 1))
                .TagForChildDirectedTreatment(false)
                .AddExtra("color_bg", "9B30FF")
                .Build();
    }

		public void ShowInterstitial(){
        if (interstitial.IsLoaded())
        {
            interstitial.Show();

        }

    }



		public void HandleInterstitialLoaded(object sender, EventArgs args)
		{
		}

		public void HandleInterstitialFailedToLoad(object sender, AdFailedToLoadEventArgs args)
		{
        RequestInterstitial();
        MonoBehaviour.print("HandleInterstitialFailedToLoad event received with message: "
				+ args.Message);
		}

		public void HandleInterstitialOpened(object sender, EventArgs args)
		{
		}

		public void HandleInterstitialClosing(object sender, EventArgs args)
		{
		}

		public void HandleInterstitialClosed(object sender, EventArgs args)
		{
        RequestInterstitial();

		}

		public void HandleInterstitialLeftApplication(object sender, EventArgs args)
		{
		}

		public void HandleRewardBasedVideoLoaded(object sender, EventArgs args)
		{
		}

		public void HandleRewardBasedVideoFailedToLoad(object sender, AdFailedToLoadEventArgs args)
		{
		}

		public void HandleRewardBasedVideoOpened(object sender, EventArgs args)
		{
		}

		public void HandleRewardBasedVideoStarted(object sender, EventArgs args)
		{
		}

		public void HandleRewardBasedVideoClosed(object sender, EventArgs args)
		{
		}

		public void HandleRewardBasedVideoRewarded(object sender, Reward args)
		{
				string type = args.Type;
				double amount = args.Amount;
		}

		public void HandleRewardBasedVideoLeftApplication(object sender, EventArgs args)
		{
		}
}
