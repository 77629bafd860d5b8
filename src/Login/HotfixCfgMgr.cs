/*
 * Fetches hotfixcfg.txt from the CDN on a worker thread and keeps its MainSvrTime value; IsInit
 * tells pollers when the fetch has finished or was skipped.
 */
using System;
using System.Threading.Tasks;

public class HotfixCfgMgr
{
    /// <summary>
    /// Volatile because the worker task writes these fields while other threads read them.
    /// </summary>
    private volatile string m_MainSvrTime = string.Empty;
    private volatile bool m_IsInit;

    public void GetHotfixCfgFromCDN()
    {
        if (!UpdateUILogic.CanVisitCDN())
        {
            // Without CDN access the previous time is kept and the manager counts as ready at
            // once.
            m_IsInit = true;
            return;
        }
        m_IsInit = false;
        Task.Run(async () =>
        {
            try
            {
                Parse(await CdnHttp.GetAsync("hotfixcfg.txt"));
            }
            catch (Exception e)
            {
                LogModule.ErrorLog("HotfixCfgMgr: " + e.Message);
            }
            // Set after success or failure, so IsInit does not stay false; a failed fetch keeps
            // the previous time.
            m_IsInit = true;
        });
    }

    public bool IsInit()
    {
        return m_IsInit;
    }

    public void Parse(string text)
    {
        string time = string.Empty;
        foreach (string line in (text ?? "").Split('\n'))
        {
            // Only the first '=' splits, so "MainSvrTime = a=b" yields "a=b"; the last matching
            // line wins, and no match gives an empty time.
            string[] pair = line.Split('=', 2);
            if (pair.Length == 2 && pair[0].Trim() == "MainSvrTime")
            {
                time = pair[1].Trim();
            }
        }
        m_MainSvrTime = time;
    }

    public string GetMainSvrTime()
    {
        return m_MainSvrTime;
    }
}
