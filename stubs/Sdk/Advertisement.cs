// Plain stand-in for the Unity Ads SDK (UnityEngine.Advertisements). No network, no real ads:
// a placement is ready only if a test put it in readyPlacements.
using System;
using System.Collections.Generic;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        public static Dictionary<string, ShowResult> readyPlacements = new Dictionary<string, ShowResult>();

        public static bool isSupported { get { return true; } }
        public static bool isInitialized { get; private set; }

        public static void Initialize(string gameId) { isInitialized = true; }

        public static bool IsReady(string placementId)
        {
            return placementId != null && readyPlacements.ContainsKey(placementId);
        }

        /// <summary>
        /// Calls back at once with the stored result in this stub; Unity Ads plays the ad first and
        /// calls back when it closes.
        /// </summary>
        public static void Show(string placementId, ShowOptions options)
        {
            ShowResult result;
            if (placementId == null || !readyPlacements.TryGetValue(placementId, out result)) return;
            if (options != null && options.resultCallback != null) options.resultCallback(result);
        }

        public static void ResetStandIn()
        {
            readyPlacements.Clear();
            isInitialized = false;
        }
    }
}
