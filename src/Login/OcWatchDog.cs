using System;
using System.Diagnostics;
using Debug = UnityEngine.Debug;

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
        Debug.Log(string.Format("OcWatchDog {0}: {1} ms", m_Name, m_Watch.ElapsedMilliseconds));
    }
}
