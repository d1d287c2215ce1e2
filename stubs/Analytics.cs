// Stand-in for the GameAnalytics SDK, which is not to be had here: it sends nothing and logs each
// event.
namespace GameAnalyticsSDK
{
    public enum GAProgressionStatus { Start }

    public static class GameAnalytics
    {
        public static void NewProgressionEvent(GAProgressionStatus progressionStatus, string progression01) =>
            UnityEngine.Debug.Log("analytics: progression " + progressionStatus + " " + progression01);
    }
}
