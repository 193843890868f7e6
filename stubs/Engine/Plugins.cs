// Stand-ins for the GameAnalytics SDK, which prints each event, and DOTween.

namespace GameAnalyticsSDK
{
    public static class GameAnalytics
    {
        public static void NewDesignEvent(string eventName, float eventValue) => Console.WriteLine("Design event " + eventName + " " + eventValue);
    }
}

namespace DG.Tweening
{
    public static class DOTween
    {
    }
}
