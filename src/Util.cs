using System;
using System.Globalization;

public static class Util
{
    /// <summary>
    /// Groups thousands: 12345 gives "12,345".
    /// </summary>
    public static string Format(decimal num)
    {
        return num.ToString("#,0", CultureInfo.InvariantCulture);
    }

    public static bool IsSameDay(DateTime a, DateTime b)
    {
        return a.Date == b.Date;
    }

    /// <summary>
    /// Seconds since 1970 (UTC) to local time.
    /// </summary>
    public static DateTime TimeStamp2DateTime(long seconds)
    {
        return DateTimeOffset.FromUnixTimeSeconds(seconds).LocalDateTime;
    }
}
