/*
 * Starts the game as the main program does, with launch settings, preferences and CDN texts set
 * before the first frame, and checks what the login screen ends up with: server and notice lists
 * from the tables or the CDN texts, the default server, SDK sign-in and sign-out, and quitting.
 * Row builds one tab-separated server row in the column order noted above it. DefaultServer boots
 * with a given saved server and list and returns the name on the server button.
 */
using System;
using System.Linq;
using System.Threading;
using UnityEngine;
using Xunit;

[Collection("Game")]
public class StartTests
{
    // Id, ServerName, Ip, Port, ServerState, IsTuiJian, ServerStartTime, Weight, WorldId
    static string Row(int id, int tuiJian = 0, long start = -1)
    {
        // The name is S plus the id and the world id equals the id, so Row(3) shows as S3 on world
        // 3; state 1 and weight 0 are the same for every row.
        return string.Join("\t", id, "S" + id, "127.0.0.1", 7000, 1, tuiJian, start, 0, id);
    }

    static string Rows(params string[] rows)
    {
        return string.Join("\n", rows);
    }

    /// <summary>Starts the game as the main program does and runs frames until the login screen shows.</summary>
    static GameObject Boot(Action before, params string[] settings)
    {
        TestGame.Start(settings);
        // before runs after Start but ahead of the frames, so preferences and CDN texts set there
        // are in place when startup reads them.
        if (before != null)
        {
            before();
        }
        TestGame.Run(() => UIManager.GetUIByUIInfo(UIType.LoginInterface) != null);
        return UIManager.GetUIByUIInfo(UIType.LoginInterface);
    }

    static string Text(GameObject root, string path)
    {
        return root.transform.Find(path).GetComponent<UILabel>().text;
    }

    static void Tick(int n)
    {
        for (int i = 0; i < n; i++)
        {
            EngineLoop.Tick();
        }
    }

    [Fact]
    public void StartReachesLoginScreenWithDefaultServerFromTables()
    {
        GameObject login = Boot(null);

        Assert.NotNull(login);
        Assert.NotNull(LoginUI.Current);
        // No CDN: both lists fall back to the tables.
        Assert.Equal(FB_fwqlistProvider.Instance.ListData.Count, DataInstance<Tab_fwqlist>.Instance.ListData.Count);
        Assert.Equal(FB_gonggaoProvider.Instance.ListData.Count, DataInstance<Tab_gonggao>.Instance.ListData.Count);
        string name = Text(login, "ServerButton/Name");
        Assert.Contains(DataInstance<Tab_fwqlist>.Instance.ListData, r => r.ServerName == name);
        Assert.True(UnityInvoke.Instance.gameObject.GetComponent<GameLauncher>().IsLoginShown);
        Assert.Equal("100%", Text(UnityInvoke.Instance.gameObject, "Progress"));

        // Once the login screen shows, quitting opens the quit box instead.
        Application.Quit();
        Assert.False(EngineLoop.IsQuit);
        Assert.NotNull(UIManager.GetUIByUIInfo(QuitUILogic.UIId));
    }

    [Fact]
    public void SdkSuccessFillsAccountDataAndSignsIn()
    {
        // NewRegister is cleared before start so its change to 1 after sign-in can be seen.
        GameObject login = Boot(() => PlayerPreferenceData.NewRegister = 0,
            "account=alice", "underage=1", "visitor=1", "oaid=OA1", "umid=UM1", "pf=web");
        GameObject serverButton = login.transform.Find("ServerButton").gameObject;

        // Two frames let the sign-in finish; the account, age, OAID, UMID and pf from the settings
        // land in the account data and a registration event is recorded.
        EngineLoop.Click(serverButton);
        Tick(2);

        AccData acc = GameManager.gameManager.LoginInfo.AccData;
        Assert.True(ChanConnector.s_IsLogined);
        Assert.Equal("alice", acc.m_account);
        Assert.Equal("alice", PlayerPreferenceData.LastAccount);
        Assert.Equal(1, acc.m_nUnderAge);
        Assert.Equal(0, acc.m_IsVisitor);
        Assert.Equal("OA1", acc.m_strOaid);
        Assert.Equal("UM1", GfxLogicBrige.Instance.UMID);
        Assert.Equal("web", acc.m_pf);
        Assert.False(string.IsNullOrEmpty(acc.m_strToken));
        Assert.Equal(1, PlayerPreferenceData.NewRegister);
        Assert.Contains(SdkEvent.Records, r => r.Contains("EventRegistration"));

        // Signed in: the second click opens the server list.
        EngineLoop.Click(serverButton);
        Tick(1);
        Assert.True(LoginUI.IsShowSvrLst);
        Assert.True(login.transform.Find("ServerMount").gameObject.activeSelf);
    }

    [Fact]
    public void SdkFailureSignsOutAndLetsTheNextTryThroughAtOnce()
    {
        // Signed in on a channel with a user centre; on iOS the channel login is guarded for 3 s.
        GameObject login = Boot(() => ChanConnector.s_IsLogined = true, "platform=ios", "chujian=1", "sdkfail=1");
        GameObject userCenter = login.transform.Find("UserCenter").gameObject;
        GameObject enter = login.transform.Find("Enter").gameObject;
        PlayerPreferenceData.IsAgreeGameAgreement = true;
        Assert.True(userCenter.activeSelf);

        // Signing out through the user centre clears the login flag and hides its button.
        EngineLoop.Click(userCenter);
        Tick(2);
        Assert.False(ChanConnector.s_IsLogined);
        Assert.False(userCenter.activeSelf);

        // The two Enter clicks are two frames apart, well inside 3 s, yet the second does not
        // bring tip 2132 and the server list stays closed.
        EngineLoop.Click(enter);
        Tick(2);
        EngineLoop.Click(enter);
        Assert.NotEqual(StrDictionary.GetClientDictionaryString(2132), Text(login, "MessageTips/Label"));
        Assert.False(login.transform.Find("ServerMount").gameObject.activeSelf);
    }

    [Fact]
    public void OverWriteServerListTakesCdnTexts()
    {
        Boot(() =>
        {
            GfxLogicBrige.Instance.TxtSecServerList = Rows(Row(1), Row(2));
            // Row 10 starts at 100, below MainSvrTime 150; row 888 starts later and, with
            // tishen=1, turns on TCP.
            GfxLogicBrige.Instance.TxtServerList = Rows(Row(10, 0, 100), Row(888, 0, 2601010000));
            GfxLogicBrige.Instance.TxtNoticeList = "7\tNews\tRight\tBody\tTeam\t2025\tTRUE";
            Singleton<HotfixCfgMgr>.Instance.Parse("MainSvrTime=150");
        }, "tishen=1");

        Assert.Equal(new[] { 1, 2 }, GameManager.gameManager.LoginInfo.SecServerList.Keys.OrderBy(k => k));
        Assert.Equal(new[] { 10, 888 }, DataInstance<Tab_fwqlist>.Instance.ListData.Select(r => r.Id));
        Assert.True(GfxLogicBrige.Instance.UseTcp);
        // Start times below the CDN's are raised to it; later ones stay.
        Assert.Equal(150, DataInstance<Tab_fwqlist>.Instance.GetDataById(10).ServerStartTime);
        Assert.Equal(2601010000, DataInstance<Tab_fwqlist>.Instance.GetDataById(888).ServerStartTime);
        Assert.Equal("Body", Assert.Single(DataInstance<Tab_gonggao>.Instance.ListData).Content);
        // Each CDN text is cleared once parsed.
        Assert.Null(GfxLogicBrige.Instance.TxtSecServerList);
        Assert.Null(GfxLogicBrige.Instance.TxtServerList);
        Assert.Null(GfxLogicBrige.Instance.TxtNoticeList);
    }

    [Fact]
    public void SecondaryListAloneBecomesServerListWithoutTcp()
    {
        // With no main list, the secondary rows 3 and 888 fill the server table as well as
        // SecServerList.
        Boot(() => GfxLogicBrige.Instance.TxtSecServerList = Rows(Row(3), Row(888)));

        Assert.Equal(new[] { 3, 888 }, DataInstance<Tab_fwqlist>.Instance.ListData.Select(r => r.Id));
        Assert.Equal(2, GameManager.gameManager.LoginInfo.SecServerList.Count);
        // Row 888 turns on TCP only with IsTiShen.
        Assert.False(GfxLogicBrige.Instance.UseTcp);
    }

    static string DefaultServer(bool haveLogin, int lastServer, params string[] rows)
    {
        // Preferences and the main list are set before startup so the default server is chosen
        // from them.
        GameObject login = Boot(() =>
        {
            PlayerPreferenceData.HaveLogin = haveLogin;
            PlayerPreferenceData.LastServer = lastServer;
            GfxLogicBrige.Instance.TxtServerList = Rows(rows);
        });
        return Text(login, "ServerButton/Name");
    }

    [Fact]
    public void DefaultServerIsTheSavedOne()
    {
        // With HaveLogin true the saved server wins over the recommended rows 1 and 3.
        Assert.Equal("S2", DefaultServer(true, 2, Row(1, 1), Row(2), Row(3, 1)));
    }

    [Fact]
    public void NewDeviceGetsTheRecommendedServer()
    {
        // Without HaveLogin the saved server 1 is passed over for the one recommended row.
        Assert.Equal("S2", DefaultServer(false, 1, Row(1), Row(2, 1), Row(3)));
    }

    [Fact]
    public void NewDeviceWithoutRecommendedGetsTheNewest()
    {
        // No row is recommended and the rows differ only by id, so the last one, S3, is picked.
        Assert.Equal("S3", DefaultServer(false, 1, Row(1), Row(2), Row(3)));
    }
}
