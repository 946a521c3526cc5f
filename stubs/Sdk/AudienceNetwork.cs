// Plain stand-in for the Facebook Audience Network SDK (InterstitialAd, AdView). No network, no real ads:
// every load fails with "No fill" unless a test set fillAds to true.
using System;
using UnityEngine;

namespace AudienceNetwork
{
    public class InterstitialAd
    {
        public static bool fillAds;
        public static int shown;

        public Action InterstitialAdDidLoad;
        public Action InterstitialAdWillLogImpression;
        public Action InterstitialAdDidClick;
        public Action<string> InterstitialAdDidFailWithError;

        public InterstitialAd(string placementId) { }

        public void Register(GameObject gameObject) { }

        /// <summary>
        /// Calls back at once in this stub and ignores the placement; the real SDK loads over the
        /// network and calls back later.
        /// </summary>
        public void LoadAd()
        {
            if (fillAds) { if (InterstitialAdDidLoad != null) InterstitialAdDidLoad(); }
            else if (InterstitialAdDidFailWithError != null) InterstitialAdDidFailWithError("No fill");
        }

        public void Show()
        {
            shown++;
            if (InterstitialAdWillLogImpression != null) InterstitialAdWillLogImpression();
        }

        public void Dispose() { }
    }

    public class AdView
    {
        public Action AdViewDidLoad;
        public Action<string> AdViewDidFailWithError;
        public bool disposed;

        public AdView(string placementId) { }

        public void Register(GameObject gameObject) { }

        public void LoadAd()
        {
            if (InterstitialAd.fillAds) { if (AdViewDidLoad != null) AdViewDidLoad(); }
            else if (AdViewDidFailWithError != null) AdViewDidFailWithError("No fill");
        }

        public void Dispose() { disposed = true; }
    }
}
