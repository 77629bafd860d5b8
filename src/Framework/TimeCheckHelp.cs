/*
 * Turns the server clock into a calendar day and checks a stored YYMMDD value against the current
 * daily or weekly cycle.
 */
using System;

// Days packed as YYMMDD. CheckRefreshTime returns day when it lies in the current cycle (weekly: since
// Monday 00:00 server time), else the cycle's first day.
public static class TimeCheckHelp
{
    public static int CheckRefreshTime(int day, ERefreshType type)
    {
        // CurServerTime is read as milliseconds on the DateTime tick scale; .Date drops the time
        // of day.
        DateTime now = new DateTime(ServerTimeHelper.CurServerTime * TimeSpan.TicksPerMillisecond).Date;
        DateTime start = now;
        if (type == ERefreshType.Weekly)
        {
            // DayOfWeek counts Sunday as 0, so adding 6 mod 7 makes Monday 0 and Sunday 6.
            int sinceMonday = ((int)now.DayOfWeek + 6) % 7;
            start = now.AddDays(-sinceMonday);
        }
        DateTime date;
        if (TryUnpack(day, out date) && date >= start && date <= now)
        {
            return day;
        }
        return Pack(start);
    }

    private static int Pack(DateTime date)
    {
        return date.Year % 100 * 10000 + date.Month * 100 + date.Day;
    }

    private static bool TryUnpack(int day, out DateTime date)
    {
        date = DateTime.MinValue;
        int year = 2000 + day / 10000;
        int month = day / 100 % 100;
        int dayOfMonth = day % 100;
        // The month range is tested before DaysInMonth, which would throw for a month outside 1 to
        // 12.
        if (day <= 0 || month < 1 || month > 12 || dayOfMonth < 1 || dayOfMonth > DateTime.DaysInMonth(year, month))
        {
            return false;
        }
        date = new DateTime(year, month, dayOfMonth);
        return true;
    }
}
