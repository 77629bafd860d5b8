using System;
using System.Threading;
using UnityEngine;

// Starts the game as the main program does and runs its frames, for the tests.
public static class TestGame
{
    public static void Start(params string[] settings)
    {
        EngineLoop.Reset();
        LaunchSettings.Clear();
        LaunchSettings.Parse(settings);
        FlashStartUp.Load();
        ChanConnector.s_IsLogined = false;
        HotFixStart.LoginSuccess = false;
        DataInstance<Tab_fwqlist>.Instance.Load("");
        DataInstance<Tab_gonggao>.Instance.Load("");
        Singleton<HotfixCfgMgr>.Instance.Parse("");
        new GameObject("GameLauncher").AddComponent<GameLauncher>();
    }

    public static void Run(Func<bool> until, int frames = 1500)
    {
        for (int i = 0; i < frames && !until(); i++)
        {
            EngineLoop.Tick();
            Thread.Sleep(2);
        }
    }

    // Runs frames until the login screen shows and returns it.
    public static GameObject Boot(params string[] settings)
    {
        Start(settings);
        Run(() => UIManager.GetUIByUIInfo(31) != null);
        return UIManager.GetUIByUIInfo(31);
    }

    // The text of the shown tip: the screen's tip widget, else the tip window.
    public static string TipText()
    {
        var go = MessageTips.Current != null ? MessageTips.Current.gameObject : UIManager.GetUIByUIInfo(MessageTipLogic.UIId);
        var label = go.GetComponentInChildren<UILabel>(true);
        return label.gameObject.activeInHierarchy ? label.text : null;
    }
}
