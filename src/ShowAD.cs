using UnityEngine;

/// <summary>
/// Each Show call replaces its handlers rather than adding them again, and OnDestroy removes them,
/// so each load event shows the interstitial once.
/// </summary>
public class ShowAD : MonoBehaviour {
    public void Show() 
    {
        GoogleMobileAd.Init ();
        GoogleMobileAd.OnInterstitialLoaded -= OnInterstisialsLoaded;
        GoogleMobileAd.OnInterstitialOpened -= OnInterstisialsOpen;
        GoogleMobileAd.OnInterstitialClosed -= OnInterstisialsClosed;
        GoogleMobileAd.OnInterstitialLoaded += OnInterstisialsLoaded;
        GoogleMobileAd.OnInterstitialOpened += OnInterstisialsOpen;
        GoogleMobileAd.OnInterstitialClosed += OnInterstisialsClosed;
        GoogleMobileAd.LoadInterstitialAd ();
    }

    /// <summary>
    /// Shows the interstitial as soon as it has loaded.
    /// </summary>
    void OnInterstisialsLoaded() 
    {
        GoogleMobileAd.ShowInterstitialAd ();
    }

    void OnInterstisialsOpen()
    {
    }
    
    void OnInterstisialsClosed()
    {
    }

    void OnDestroy()
    {
        GoogleMobileAd.OnInterstitialLoaded -= OnInterstisialsLoaded;
        GoogleMobileAd.OnInterstitialOpened -= OnInterstisialsOpen;
        GoogleMobileAd.OnInterstitialClosed -= OnInterstisialsClosed;
    }
}
