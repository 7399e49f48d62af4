/*
 * Reads the rewarded-ad limits and the player's ad history from a parsed JSON dictionary. Each key
 * is copied only if present, so the field initializers act as defaults, and the parameterless
 * constructor keeps every default. Values are set only at construction and exposed read-only.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// The rewarded-ad rules and the player's watch counts, from the server; a value the server does
/// not send keeps its default.
/// </summary>
public class RewardedAdConfig
{
    private int m_numRacesBetweenAds = 3;
    /// <summary>
    /// 3600 seconds is one hour.
    /// </summary>
    private int m_cooldownPeriodSeconds = 3600;
    private int m_cap = 5;
    /// <summary>
    /// 86400 seconds is 24 hours.
    /// </summary>
    private int m_capPeriodSeconds = 86400;
    private bool m_resetCapAtMidnight = true;
    private int m_maxUpgradeCost = 500;
    private int m_numAdsWatchedThisCapPeriod;
    /// <summary>
    /// A time the server leaves out stays DateTime.MinValue.
    /// </summary>
    private DateTime m_timeLastAdWatched = DateTime.MinValue;
    private DateTime m_timeFirstAdWatchedInCapPeriod = DateTime.MinValue;

    public RewardedAdConfig()
    {
    }

    public RewardedAdConfig(Dictionary<string, object> json)
    {
        object value;
        // Integers arrive boxed as long and are unboxed as long before the int cast; a present key
        // holding another type, such as a double, throws InvalidCastException.
        if (json.TryGetValue("numRacesBetweenAds", out value)) m_numRacesBetweenAds = (int)(long)value;
        if (json.TryGetValue("cooldownPeriodSeconds", out value)) m_cooldownPeriodSeconds = (int)(long)value;
        if (json.TryGetValue("cap", out value)) m_cap = (int)(long)value;
        if (json.TryGetValue("capPeriodSeconds", out value)) m_capPeriodSeconds = (int)(long)value;
        // The value is unboxed straight to bool, so the JSON must carry true or false; a number
        // such as 0 or 1 throws.
        if (json.TryGetValue("resetCapAtMidnight", out value)) m_resetCapAtMidnight = (bool)value;
        if (json.TryGetValue("maxUpgradeCost", out value)) m_maxUpgradeCost = (int)(long)value;
        if (json.TryGetValue("numAdsWatchedThisCapPeriod", out value)) m_numAdsWatchedThisCapPeriod = (int)(long)value;
        if (json.TryGetValue("timeLastAdWatched", out value)) m_timeLastAdWatched = TimeUtils.ParseJavaScriptISODateTimeString((string)value);
        if (json.TryGetValue("timeFirstAdWatchedInCapPeriod", out value)) m_timeFirstAdWatchedInCapPeriod = TimeUtils.ParseJavaScriptISODateTimeString((string)value);
    }

    public int NumRacesBetweenAds { get { return m_numRacesBetweenAds; } }
    public int CooldownPeriodSeconds { get { return m_cooldownPeriodSeconds; } }
    public int Cap { get { return m_cap; } }
    public int CapPeriodSeconds { get { return m_capPeriodSeconds; } }
    public bool ResetCapAtMidnight { get { return m_resetCapAtMidnight; } }
    public int MaxUpgradeCost { get { return m_maxUpgradeCost; } }
    public int NumAdsWatchedThisCapPeriod { get { return m_numAdsWatchedThisCapPeriod; } }
    public DateTime TimeLastAdWatched { get { return m_timeLastAdWatched; } }
    public DateTime TimeFirstAdWatchedInCapPeriod { get { return m_timeFirstAdWatchedInCapPeriod; } }
}
