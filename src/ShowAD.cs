using UnityEngine;

/// <summary>
/// Each Show call adds the handlers again, so after several calls one load event shows the
/// interstitial once per subscription.
/// </summary>
public class ShowAD : MonoBehaviour {
    public void Show() 
    {
        GoogleMobileAd.Init ();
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
}
