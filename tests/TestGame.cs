using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using System.Threading;
using UnityEngine;

// Starts the game as the main program does and runs its frames, for the tests.
public static class TestGame
{
    private static StringWriter s_ServerLog;
    private static TextWriter s_ServerOut;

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
        Run(() => UIManager.GetUIByUIInfo(UIType.LoginInterface) != null);
        return UIManager.GetUIByUIInfo(UIType.LoginInterface);
    }

    // The server stand-in on free loopback ports (its worlds' and its CDN's), printing to a log that Logins reads.
    public static GameServerStub StartServer()
    {
        s_ServerLog = new StringWriter();
        s_ServerOut = TextWriter.Synchronized(s_ServerLog);
        Console.SetOut(s_ServerOut);
        for (int i = 0; ; i++)
        {
            int port = 20000 + new System.Random().Next(20000);
            try
            {
                for (int p = port; p < port + 6; p++)
                {
                    TcpListener probe = new TcpListener(IPAddress.Loopback, p);
                    probe.Start();
                    probe.Stop();
                }
                return GameServerStub.Start(port);
            }
            catch (SocketException) when (i < 20)
            {
            }
        }
    }

    // The logins the server stand-in answered, as it prints them.
    public static int Logins()
    {
        lock (s_ServerOut)
        {
            return Regex.Matches(s_ServerLog.ToString(), "server: login ").Count;
        }
    }

    // Boots against the server stand-in's CDN; the first ServerButton click signs in as the account.
    public static GameObject BootWithServer(GameServerStub server, params string[] settings)
    {
        List<string> all = new List<string>(settings);
        all.Add("cdn=http://127.0.0.1:" + (server.Port + 1) + "/");
        return Boot(all.ToArray());
    }

    // Signs in (first ServerButton click), opens the list, picks the server row on its first page and returns Enter.
    public static GameObject SelectServer(int id)
    {
        Transform login = UIManager.GetUIByUIInfo(UIType.LoginInterface).transform;
        EngineLoop.Click(login.Find("ServerButton").gameObject);
        EngineLoop.Tick();
        EngineLoop.Click(login.Find("ServerButton").gameObject);
        EngineLoop.Tick();
        EngineLoop.Click(login.Find("ServerMount/BtnScroll/Tabs/Tab2_Page000").gameObject);
        string name = DataInstance<Tab_fwqlist>.Instance.GetDataById(id).ServerName;
        foreach (Transform item in login.Find("ServerMount/CommonPanel/Scroll/Grid"))
        {
            if (item.Find("Name").GetComponent<UILabel>().text == name)
            {
                EngineLoop.Click(item.gameObject);
            }
        }
        EngineLoop.Tick();
        PlayerPreferenceData.IsAgreeGameAgreement = true;
        return login.Find("Enter").gameObject;
    }

    // Logs in from the login screen as the account on the server row and runs frames until role select shows.
    public static GameObject LogIn(GameServerStub server, string account, int id, params string[] settings)
    {
        List<string> all = new List<string>(settings);
        all.Add("account=" + account);
        BootWithServer(server, all.ToArray());
        EngineLoop.Click(SelectServer(id));
        Run(() => UIManager.GetUIByUIInfo(90) != null);
        return UIManager.GetUIByUIInfo(90);
    }

    // The text of the shown tip: the screen's tip widget, else the tip window.
    public static string TipText()
    {
        var go = MessageTips.Current != null ? MessageTips.Current.gameObject : UIManager.GetUIByUIInfo(MessageTipLogic.UIId);
        var label = go.GetComponentInChildren<UILabel>(true);
        return label.gameObject.activeInHierarchy ? label.text : null;
    }
}
