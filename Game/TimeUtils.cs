using System;
using System.Globalization;

public static class TimeUtils
{
    /// <summary>
    /// A date as JavaScript's toISOString writes it, e.g. "2017-10-20T09:36:05.419Z", in UTC.
    /// </summary>
    public static DateTime ParseJavaScriptISODateTimeString(string dateTime)
    {
        return DateTime.Parse(dateTime, CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal);
    }
}
