// Stand-in for the Google Mobile Ads plugin (not Google's): an interstitial that loads at once, with
// no network, and prints when it is shown.
using System;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() { return new AdRequest(); }
        }
    }

    public class InterstitialAd
    {
        readonly string adUnitId;
        bool loaded;

        public InterstitialAd(string adUnitId) { this.adUnitId = adUnitId; }

        public void LoadAd(AdRequest request) { loaded = true; }
        public bool IsLoaded() { return loaded; }

        // Showing uses the ad up; it must be loaded again.
        public void Show()
        {
            if (!loaded) return;
            loaded = false;
            Console.WriteLine("Interstitial " + adUnitId + " shown");
        }
    }

    public class AdFailedToLoadEventArgs : EventArgs { }

    public class CustomNativeEventArgs : EventArgs { }
}
