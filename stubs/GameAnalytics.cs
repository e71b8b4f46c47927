// Stand-in for the GameAnalytics SDK (GameAnalyticsSDK): the scripts only name its namespace, which
// needs one type to exist. Nothing is sent anywhere.
namespace GameAnalyticsSDK
{
    public static class GameAnalytics { }
}
