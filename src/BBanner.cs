/*
 * Keeps one interstitial ad loading and shows it at most once per whole minute, measured from the
 * last show time held in Base. After each show, that time is saved and a fresh ad is requested.
 * The first BBanner to start becomes the static instance; later ones still load their own ad.
 */
using UnityEngine;
using GoogleMobileAds.Api;

public sealed class MonoPInvokeCallbackAttribute : System.Attribute
{
    /// <summary>
    /// The constructor takes a type and stores nothing.
    /// </summary>
    public MonoPInvokeCallbackAttribute(System.Type type) {}
}

public class BBanner : MonoBehaviour 
{
	public static BBanner instance;
    private InterstitialAd interstitial;

    void Start()
    {
       if(instance==null){
       instance=this;
       }
        RequestInterstitial();
    }

    public void ShowAds()
    {  
       System.DateTime now = System.DateTime.Now;
       // Counts whole minutes since the last show. For example, 90 seconds gives 1.5, cut to 1, so
       // the ad may show, while 50 seconds gives 0 and nothing happens.
       double diff = System.TimeSpan.FromTicks(now.Ticks-Base.instance.adsTime.Ticks).TotalMinutes;
       int minutes = (int)diff;
        if(minutes >=1){
        if (this.interstitial.IsLoaded())
        {
            this.interstitial.Show();
            Base.instance.adsTime = System.DateTime.Now;
            Base.instance.Save();
            // A shown interstitial cannot be reused, so a new request starts loading the next one.
            RequestInterstitial();
        }
        }
    }

    public void RequestInterstitial()
    {
        string adUnitId = "ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX";
        this.interstitial = new InterstitialAd(adUnitId);
        AdRequest request = new AdRequest.Builder().Build();
        this.interstitial.LoadAd(request);
    }


    
}
