// Plain stand-in for the Prime31 Etcetera Android plugin (local notifications, review page, web view).
// Nothing is shown or scheduled on a device; notifications are only kept in a list.
using System.Collections.Generic;

namespace Prime31
{
    public class AndroidNotificationConfiguration
    {
        public long secondsFromNow;
        public string title;
        public string subtitle;
        public string tickerText;
        public string extraData;
        public string groupKey;
        public int id;

        public AndroidNotificationConfiguration(long secondsFromNow, string title, string subtitle, string tickerText)
        {
            this.secondsFromNow = secondsFromNow;
            this.title = title;
            this.subtitle = subtitle;
            this.tickerText = tickerText;
        }
    }

    public static class EtceteraAndroid
    {
        public static List<AndroidNotificationConfiguration> scheduled = new List<AndroidNotificationConfiguration>();
        public static int reviewPageOpened;
        private static int nextId = 1;

        public static int scheduleNotification(AndroidNotificationConfiguration config)
        {
            int newId = nextId++;
            if (config != null) config.id = newId;
            scheduled.Add(config);
            return newId;
        }

        /// <summary>
        /// Only counts the call and ignores openInBrowser; no store page or browser opens, as one
        /// would with the plugin.
        /// </summary>
        public static void openReviewPageInPlayStore(bool openInBrowser) { reviewPageOpened += 1; }

        public static void inlineWebViewClose() { }

        public static void ResetStandIn()
        {
            scheduled.Clear();
            reviewPageOpened = 0;
            nextId = 1;
        }
    }
}
