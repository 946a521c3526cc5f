// Plain stand-in for the Prime31 Flurry Analytics plugin. No network: it only records that a session started.
namespace Prime31
{
    public static class FlurryAnalytics
    {
        public static bool sessionStarted;

        public static void startSession(string apiKey, bool enableCrashReporting) { sessionStarted = true; }

        public static void ResetStandIn() { sessionStarted = false; }
    }
}
