using UnityEngine;

/// <summary>
/// The QQ-lobby connection's start parameters (launch settings openid, key, pfkey).
/// </summary>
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
    public bool IsOpen;

    public static QQGameWebSocket Load()
    {
        QQGameWebSocket s = new QQGameWebSocket();
        s.Openid = LaunchSettings.Get("openid", "");
        s.Key = LaunchSettings.Get("key", "");
        s.Pfkey = LaunchSettings.Get("pfkey", "");
        s.IsOpen = !string.IsNullOrEmpty(s.Openid);
        s_Instance = s;
        return s;
    }

    /// <summary>Closes the link to the QQ lobby.</summary>
    public void ExitGame()
    {
        IsOpen = false;
        Debug.Log("QQGameWebSocket: lobby link closed");
    }
}
