using UnityEngine;
using GoogleMobileAds;
using GoogleMobileAds.Api;
using System;

public class BannerAd : MonoBehaviour 
{
		private static BannerView bannerView;
		[SerializeField] private bool showonstart = true;


    // Use this for initialization
    void Start () 
		{
			if (showonstart)
			{
				RequestBanner();
			}
				
    }

    private void RequestBanner()
    {
        #if UNITY_ANDROID
				string adUnitId = "YOUR_ANDROID_BANNER_AD_UNIT_ID";
#elif UNITY_IPHONE
				string adUnitId = "INSERT_IOS_BANNER_AD_UNIT_ID_HERE";
#else
				string adUnitId = "unexpected_platform";
#endif

				if (bannerView != null)
						bannerView.Destroy();
				bannerView = new BannerView(adUnitId, AdSize.Banner, AdPosition.Top);

				bannerView.OnAdLoaded += this.HandleAdLoaded;
				bannerView.OnAdFailedToLoad += this.HandleAdFailedToLoad;
				bannerView.OnAdOpening += this.HandleAdOpened;
				bannerView.OnAdClosed += this.HandleAdClosed;
				bannerView.OnAdLeavingApplication += this.HandleAdLeftApplication;

				bannerView.LoadAd(createAdRequest());
		
        ShowBanner();
    }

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


    public static void ShowBanner()
    {
        bannerView.Show();

    }

    public static void HideBanner()
    {
        bannerView.Hide();

    }



		public void HandleAdLoaded(object sender, EventArgs args)
		{
		
		}

		public void HandleAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
		{
		
		}

		public void HandleAdOpened(object sender, EventArgs args)
		{
		
		}

		private void HandleAdClosing(object sender, EventArgs args)
		{
		
		}

		public void HandleAdClosed(object sender, EventArgs args)
		{
		
		}

		public void HandleAdLeftApplication(object sender, EventArgs args)
		{
		
		}

}
