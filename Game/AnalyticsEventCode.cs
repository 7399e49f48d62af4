/// <summary>
/// Analytics event names; its one value marks a watched advertisement.
/// </summary>
public enum AnalyticsEventCode
{
    WatchedAd,
}
