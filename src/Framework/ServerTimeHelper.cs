/*
 * Server time is local time plus the offset stored by the last sync, or zero before any sync.
 */
using System;

// Milliseconds since 0001-01-01 (DateTime ticks / 10000).
public static class ServerTimeHelper
{
    private static long s_OffsetMs;

    public static long CurLocalTime
    {
        get { return DateTime.Now.Ticks / TimeSpan.TicksPerMillisecond; }
    }

    public static long CurServerTime
    {
        get { return CurLocalTime + s_OffsetMs; }
    }

    public static void SyncServerTime(long serverTimeMs)
    {
        // Server 5000 at local 4800 stores 200.
        s_OffsetMs = serverTimeMs - CurLocalTime;
    }
}
