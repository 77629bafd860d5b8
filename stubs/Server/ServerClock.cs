// Stand-in for the game's server side: the server's clock as the client counts it.
using System;

public static class ServerClock
{
    public static long NowMs()
    {
        return ToMs(DateTime.Now);
    }

    public static long ToMs(DateTime t)
    {
        return t.Ticks / TimeSpan.TicksPerMillisecond;
    }

    public static int TodayYYMMDD()
    {
        DateTime now = DateTime.Now;
        return now.Year % 100 * 10000 + now.Month * 100 + now.Day;
    }
}
