/*
 * Lazily created singleton that logs each named checkpoint with the game time in seconds, e.g. a
 * Time.time of 3.14159 logs "3.14s".
 */
using UnityEngine;

public class QKDot
{
    private static QKDot s_Instance;

    public static QKDot Instance
    {
        get { return s_Instance ?? (s_Instance = new QKDot()); }
    }

    public void RecordDot(string dot)
    {
        LogModule.DebugLog(string.Format("QKDot {0} at {1:F2}s", dot, Time.time));
    }

    public void Update()
    {
    }
}
