using UnityEngine;
using UnityEngine.Advertisements;
using Heyzap;
using StartApp;

/// <summary>
/// Starts every ad network the static Show methods below depend on; those calls assume Start has
/// already run once in the scene.
/// </summary>
public class ShowAds : MonoBehaviour {
    void Awake()
    {
    }

    // Use this for initialization
    void Start () 
		{
        Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID");

        HeyzapAds.start("YOUR_HEYZAP_PUBLISHER_ID", HeyzapAds.FLAG_NO_OPTIONS);
        HZInterstitialAd.fetch();

				StartAppWrapper.init();
				StartAppWrapper.loadAd();

    }
		
		/// <summary>
		/// Shows the current StartApp ad, then loads the next so a later call has one ready.
		/// </summary>
		public static void ShowStartApp()
		{
				StartAppWrapper.showAd();
				StartAppWrapper.loadAd();

		}

    public static void ShowUnityadd()
    {
        if (Advertisement.isReady())
        {
            Advertisement.Show();
        }
    }

    public static void ShowHeyzapp()
    {
        HZInterstitialAd.show();
    }

    /// <summary>
    /// Restarts Heyzap and fetches a new interstitial, since ShowHeyzapp shows whatever was last
    /// fetched.
    /// </summary>
    public void fetch()
    {
        HeyzapAds.start("YOUR_HEYZAP_PUBLISHER_ID", HeyzapAds.FLAG_NO_OPTIONS);
        HZInterstitialAd.fetch();
    }

    public void ShowBanner()
    {
        BannerAd.ShowBanner();
    }

    public void HideBanner()
    {
        BannerAd.HideBanner();
    }


    public void Restart()
    {
        Application.Quit();
    }


    public void ShowInterstitial()
    {
        // Show the interstitial if it's ready to be shown. If not, the next ad
        // will be loaded when the current interstitial is closed.
        InterstitialAdShow.Instance.ShowInterstitial();
    }
}
