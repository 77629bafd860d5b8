/*
 * Holds the account and launch parameters passed in through LaunchSettings. Load reads them into a
 * new object and makes it the shared instance, which Instance builds on first access.
 */
using UnityEngine;

public class FlashStartUp
{
    private static FlashStartUp s_Instance;

    public static FlashStartUp Instance
    {
        get { return s_Instance ?? Load(); }
    }

    public long uid;
    public string token;
    public string source;
    public string gkey;
    public string fcext;
    public string callback_info;
    public int vip_level;
    public int bind_mobile;
    public int is_adult;
    public bool IsInit;

    public static FlashStartUp Load()
    {
        FlashStartUp s = new FlashStartUp();
        // An absent or unparsable uid leaves uid at 0.
        long.TryParse(LaunchSettings.Get("uid", ""), out s.uid);
        s.token = LaunchSettings.Get("token", "");
        s.source = LaunchSettings.Get("source", "");
        s.gkey = LaunchSettings.Get("gkey", "");
        s.fcext = LaunchSettings.Get("fcext", "");
        s.callback_info = LaunchSettings.Get("callback_info", "");
        s.vip_level = LaunchSettings.GetInt("vip_level", 0);
        s.bind_mobile = LaunchSettings.GetInt("bind_mobile", 0);
        s.is_adult = LaunchSettings.GetInt("is_adult", 0);
        // IsInit depends only on the uid key being present, even if its value did not parse.
        s.IsInit = LaunchSettings.Has("uid");
        s_Instance = s;
        return s;
    }

    public void ExitGame()
    {
        // Clears IsInit so later checks treat the lobby launch as ended; no other field is reset.
        IsInit = false;
        LogModule.DebugLog("FlashStartUp: exit to the Flash lobby");
    }
}
