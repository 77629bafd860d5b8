/*
 * Lazily built login start state. The first Instance access runs Load, which reads skey and uid
 * from LaunchSettings; IsInit is true only for a non-empty uid.
 */
using UnityEngine;

public class WanStartUp
{
    private static WanStartUp s_Instance;

    public static WanStartUp Instance
    {
        get { return s_Instance ?? Load(); }
    }

    public string skey;
    public string uid;
    public bool IsInit;

    public static WanStartUp Load()
    {
        WanStartUp s = new WanStartUp();
        s.skey = LaunchSettings.Get("skey", "");
        s.uid = LaunchSettings.Get("uid", "");
        s.IsInit = !string.IsNullOrEmpty(s.uid);
        s_Instance = s;
        return s;
    }

    public void ExitGame()
    {
        // Only clears IsInit and logs; the application keeps running.
        IsInit = false;
        LogModule.DebugLog("WanStartUp: exit to the 360-Wan launcher");
    }
}
