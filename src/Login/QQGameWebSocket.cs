/*
 * Holds openid, key and pfkey read from LaunchSettings. Load replaces the shared instance,
 * Instance loads it on first use, and ExitGame only writes a log line.
 */
using UnityEngine;

public class QQGameWebSocket
{
    private static QQGameWebSocket s_Instance;

    public static QQGameWebSocket Instance
    {
        get { return s_Instance ?? Load(); }
    }

    public string Openid;
    public string Key;
    public string Pfkey;

    public static QQGameWebSocket Load()
    {
        QQGameWebSocket s = new QQGameWebSocket();
        s.Openid = LaunchSettings.Get("openid", "");
        s.Key = LaunchSettings.Get("key", "");
        s.Pfkey = LaunchSettings.Get("pfkey", "");
        // Replaces any earlier instance, so the new values reach every later Instance caller.
        s_Instance = s;
        return s;
    }

    public void ExitGame()
    {
        LogModule.DebugLog("QQGameWebSocket: lobby link closed");
    }
}
