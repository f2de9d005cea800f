using UnityEngine;

/// <summary>
/// Each Show call replaces its handlers rather than adding them again, and OnDestroy removes them,
/// so each load event shows the interstitial once.
/// </summary>
public class ShowAD : MonoBehaviour {
    public void Show() 
    {
        GoogleMobileAd.Init ();
        GoogleMobileAd.OnInterstitialLoaded -= OnInterstitialsLoaded;
        GoogleMobileAd.OnInterstitialOpened -= OnInterstitialsOpen;
        GoogleMobileAd.OnInterstitialClosed -= OnInterstitialsClosed;
        GoogleMobileAd.OnInterstitialLoaded += OnInterstitialsLoaded;
        GoogleMobileAd.OnInterstitialOpened += OnInterstitialsOpen;
        GoogleMobileAd.OnInterstitialClosed += OnInterstitialsClosed;
        GoogleMobileAd.LoadInterstitialAd ();
    }

    /// <summary>
    /// Shows the interstitial as soon as it has loaded.
    /// </summary>
    void OnInterstitialsLoaded() 
    {
        GoogleMobileAd.ShowInterstitialAd ();
    }

    void OnInterstitialsOpen()
    {
    }
    
    void OnInterstitialsClosed()
    {
    }

    void OnDestroy()
    {
        GoogleMobileAd.OnInterstitialLoaded -= OnInterstitialsLoaded;
        GoogleMobileAd.OnInterstitialOpened -= OnInterstitialsOpen;
        GoogleMobileAd.OnInterstitialClosed -= OnInterstitialsClosed;
    }
}
