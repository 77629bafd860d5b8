using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using UnityEngine;

/// <summary>
/// The hot-fix config fetched from the CDN (`hotfixcfg.txt`, one `key=value` a line, `#` comments),
/// e.g. `MainSvrTime=2501010000`, the earliest opening time of every server.
/// </summary>
public class HotfixCfgMgr
{
    public const string FileName = "hotfixcfg.txt";

    private readonly Dictionary<string, string> m_Values = new Dictionary<string, string>();
    private volatile bool m_IsInit;

    /// <summary>
    /// Starts the fetch; IsInit turns true once it ends, fetched or not (no address: at once).
    /// </summary>
    public void GetHotfixCfgFromCDN()
    {
        if (!UpdateUILogic.CanVisitCDN())
        {
            m_IsInit = true;
            return;
        }
        m_IsInit = false;
        Task.Run(async () =>
        {
            try
            {
                string text = await CdnHttp.GetAsync(FileName);
                lock (m_Values)
                {
                    Parse(text);
                }
            }
            catch (Exception e)
            {
                Debug.LogError("HotfixCfgMgr: " + e.Message);
            }
            m_IsInit = true;
        });
    }

    public bool IsInit()
    {
        return m_IsInit;
    }

    public void Parse(string text)
    {
        m_Values.Clear();
        foreach (string raw in (text ?? "").Split('\n'))
        {
            string line = raw.Trim();
            int eq = line.IndexOf('=');
            if (line.Length == 0 || line.StartsWith("#") || eq <= 0)
            {
                continue;
            }
            m_Values[line.Substring(0, eq).Trim()] = line.Substring(eq + 1).Trim();
        }
    }

    public string GetValue(string key)
    {
        string v;
        lock (m_Values)
        {
            return m_Values.TryGetValue(key, out v) ? v : string.Empty;
        }
    }

    public string GetMainSvrTime()
    {
        return GetValue("MainSvrTime");
    }
}
