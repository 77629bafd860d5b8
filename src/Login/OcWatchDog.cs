/*
 * Timing helper for a using block: the stopwatch starts at construction, and Dispose logs the name
 * with the elapsed milliseconds.
 */
using System;
using System.Diagnostics;

public class OcWatchDog : IDisposable
{
    private readonly string m_Name;
    private readonly Stopwatch m_Watch = Stopwatch.StartNew();

    public OcWatchDog(string name)
    {
        m_Name = name;
    }

    public void Dispose()
    {
        m_Watch.Stop();
        LogModule.DebugLog(string.Format("OcWatchDog {0}: {1} ms", m_Name, m_Watch.ElapsedMilliseconds));
    }
}
