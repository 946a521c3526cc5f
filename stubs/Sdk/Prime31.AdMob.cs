// Plain stand-in for the Prime31 AdMob plugin. No network, no real ads: nothing is ready unless a test says so.
namespace Prime31
{
    public static class AdMob
    {
        public static bool testInterstitialReady;
        public static bool testRewardedReady;
        public static int interstitialsShown;
        public static bool bannerDestroyed;

        public static void requestInterstitial(string androidId, string iosId) { }

        public static bool isInterstitialReady() { return testInterstitialReady; }

        public static void displayInterstitial() { interstitialsShown++; }

        public static void requestRewardBasedAd(string androidId, string iosId) { }

        public static bool isRewardBasedAdReady() { return testRewardedReady; }

        /// <summary>
        /// Does nothing in this stub, unlike the AdMob plugin, which shows the rewarded ad.
        /// </summary>
        public static void showRewardBasedAd() { }

        public static void destroyBanner() { bannerDestroyed = true; }

        public static void ResetStandIn()
        {
            testInterstitialReady = false;
            testRewardedReady = false;
            interstitialsShown = 0;
            bannerDestroyed = false;
        }
    }
}
