/*
 * Time helpers: the current UTC time, saved times as Unix seconds, short countdown text and the
 * price of skipping time.
 */
using System;

public static class TimeUtil
{
    public static DateTime UtcNow
    {
        get { return DateTime.UtcNow; }
    }

    public static DateTime LongToTime(long _time)
    {
        return DateTimeOffset.FromUnixTimeSeconds(_time).UtcDateTime;
    }

    public static long TimeToLong(DateTime _time)
    {
        return new DateTimeOffset(_time).ToUnixTimeSeconds();
    }

    /// <summary>
    /// Hours and minutes, or minutes and seconds under an hour: "1h 05m", "4m 09s".
    /// </summary>
    public static string StringTimeFromTimeSpanShort(TimeSpan _time)
    {
        if (_time.TotalHours >= 1)
        {
            return string.Format("{0}h {1:00}m", (int)_time.TotalHours, _time.Minutes);
        }
        return string.Format("{0}m {1:00}s", _time.Minutes, _time.Seconds);
    }

    /// <summary>
    /// The mask's price for each started minute.
    /// </summary>
    public static Cash TimeToCash(TimeSpan _time, Cash _mask)
    {
        int minutes = (int)Math.Ceiling(_time.TotalMinutes);
        return new Cash { Coins = _mask.Coins * minutes, Gems = _mask.Gems * minutes };
    }
}
