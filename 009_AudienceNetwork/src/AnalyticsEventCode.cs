public enum AnalyticsEventCode
{
    WatchedAd,
}
