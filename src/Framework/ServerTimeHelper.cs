using System;

/// <summary>
/// Clocks in milliseconds since 0001-01-01 (DateTime ticks / 10000), wall-clock time.
/// The server's clock is the local one moved by the offset last given to SyncServerTime.
/// </summary>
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

    /// <summary>
    /// Takes the server's current time (same unit) from a server reply.
    /// </summary>
    public static void SyncServerTime(long serverTimeMs)
    {
        s_OffsetMs = serverTimeMs - CurLocalTime;
    }
}
