using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Start-up milestones ("dots"): recorded with their time, reported to the log on the next update.
/// </summary>
public class QKDot
{
    private static QKDot s_Instance;

    public static QKDot Instance
    {
        get
        {
            if (s_Instance == null)
            {
                s_Instance = new QKDot();
            }
            return s_Instance;
        }
    }

    private readonly Queue<string> m_Pending = new Queue<string>();
    public readonly List<string> Reported = new List<string>();

    public void RecordDot(string dot)
    {
        m_Pending.Enqueue(dot);
        Debug.Log(string.Format("QKDot {0} at {1:F2}s", dot, Time.time));
    }

    public void Update()
    {
        while (m_Pending.Count > 0)
        {
            Reported.Add(m_Pending.Dequeue());
        }
    }
}
