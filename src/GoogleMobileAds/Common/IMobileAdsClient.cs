using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    // A shared interface between android and ios clients.
    public interface IMobileAdsClient
    {
        // Initilaizes the mobile ads using the app id.
        void Initialize(string appId);

        // Sets the application muted or unmuted.
        void SetApplicationMuted(bool muted);

        // Sets the application volume.
        void SetApplicationVolume(float volume);
    }
}
