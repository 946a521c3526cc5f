// Plain stand-in helper (no vendor counterpart): puts every ad/billing/analytics/notification stand-in
// back to its starting state. The test host calls it between tests.
public static class SdkStandIns
{
    public static void ResetAll()
    {
        UnityEngine.Advertisements.Advertisement.ResetStandIn();
        AudienceNetwork.InterstitialAd.fillAds = false;
        AudienceNetwork.InterstitialAd.shown = 0;
        Prime31.IAP.ResetStandIn();
        Prime31.AdMob.ResetStandIn();
        Prime31.EtceteraAndroid.ResetStandIn();
        Prime31.FlurryAnalytics.ResetStandIn();
    }
}
