using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Shark;
using UnityEngine;
using Xunit;

/// <summary>
/// Login and role select against the server stand-in, started in the test, on the 360-Wan
/// auto-login path (HotFixStart.AutoLogin) with the server list from the stand-in's CDN side.
/// </summary>
[Collection("Game")]
public class LoginTests : IDisposable
{
    private readonly GameServerStub m_Server;

    public LoginTests()
    {
        m_Server = GameServerStub.Start(FreePort());
    }

    public void Dispose()
    {
        NetworkSystem.Instance.Reset(true);
        m_Server.Dispose();
    }

    static int FreePort()
    {
        for (int i = 0; ; i++)
        {
            int port = 20000 + new System.Random().Next(20000);
            try
            {
                TcpListener a = new TcpListener(IPAddress.Loopback, port);
                TcpListener b = new TcpListener(IPAddress.Loopback, port + 1);
                a.Start();
                b.Start();
                a.Stop();
                b.Stop();
                return port;
            }
            catch (SocketException) when (i < 20)
            {
            }
        }
    }

    /// <summary>Starts the game as a 360-Wan launch and runs frames until the condition holds.</summary>
    void Boot(string account, string skey, Func<bool> until, string extra = "")
    {
        Start(until, "ly=wan360", "skey=" + skey, "uid=" + account, extra);
    }

    void Start(Func<bool> until, params string[] settings)
    {
        List<string> all = new List<string>(settings);
        all.Add("cdn=http://127.0.0.1:" + (m_Server.Port + 1) + "/");
        TestGame.Start(all.ToArray());
        TestGame.Run(until);
    }

    /// <summary>Signs in (first ServerButton click), opens the list and picks the server on its first page.</summary>
    static GameObject SignInAndSelect(int id)
    {
        Transform login = UIManager.GetUIByUIInfo(31).transform;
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

    static string BoxText()
    {
        return UIManager.GetUIByUIInfo(MessageBoxLogic.UIId).transform.Find("Text").GetComponent<UILabel>().text;
    }

    int LoginRequests
    {
        get
        {
            lock (m_Server.World.SyncRoot)
            {
                return m_Server.World.LoginRequests;
            }
        }
    }

    [Fact]
    public void AutoLoginSendsOneLoginAndTheReplyOpensRoleSelect()
    {
        Boot("alice", "S1", () => UIManager.GetUIByUIInfo(90) != null);

        Assert.True(HotFixStart.LoginSuccess);
        Assert.Equal(1, LoginRequests);
        SelectRoleUILogic select = ComponentFactory.Inst.FindComponent<SelectRoleUILogic>(UIManager.GetUIByUIInfo(90));
        Assert.NotNull(select);
        // More frames on the same connection send nothing more.
        TestGame.Run(() => false);
        Assert.Equal(1, LoginRequests);
    }

    [Fact]
    public void AutoLoginWithAnUnknownKeyShowsTheFailureTip()
    {
        // No server has key 999, so nothing connects and AutoLogin gives up only after its ten seconds of real time.
        Func<bool> shown = () => UIManager.GetUIByUIInfo(MessageBoxLogic.UIId) != null;
        Boot("alice", "999", shown);
        TestGame.Run(shown, 10000);

        Assert.Equal("连接服务器失败，，请检查网络后重启", BoxText());
        Assert.False(HotFixStart.LoginSuccess);
        Assert.Equal(0, LoginRequests);
    }

    [Fact]
    public void LoginScreenSendsOneLoginPerConnectionAndOpensRoleSelect()
    {
        Start(() => UIManager.GetUIByUIInfo(31) != null);
        GameManager.gameManager.LoginInfo.AccData.m_account = "alice";

        NetworkSystem.Instance.ConnectServer("127.0.0.1", m_Server.Port);
        TestGame.Run(() => UIManager.GetUIByUIInfo(90) != null);
        TestGame.Run(() => EngineLoop.Frame > 250);

        Assert.Equal(1, LoginRequests);
        Assert.True(HotFixStart.LoginSuccess);
        Assert.NotNull(ComponentFactory.Inst.FindComponent<SelectRoleUILogic>(UIManager.GetUIByUIInfo(90)));
    }

    [Fact]
    public void CreateRoleLogsAFreshAccountInOnTheCreationPanel()
    {
        Start(() => UIManager.GetUIByUIInfo(31) != null, "customaccount=1");
        string before = PlayerPreferenceData.LastAccount;

        EngineLoop.Click(UIManager.GetUIByUIInfo(31).transform.Find("Create").gameObject);
        TestGame.Run(() => UIManager.GetUIByUIInfo(90) != null);

        string account = GameManager.gameManager.LoginInfo.AccData.m_account;
        Assert.NotEqual(before, account);
        Assert.Equal(PlayerPreferenceData.LastAccount, account);
        Assert.Equal(1, LoginRequests);
        Transform select = UIManager.GetUIByUIInfo(90).transform;
        Assert.True(select.Find("CreateRoleUI").gameObject.activeSelf);
        Assert.False(select.Find("SelectPanel").gameObject.activeSelf);
    }

    [Fact]
    public void EnteringAServerNotOpenYetShowsItsOpeningTime()
    {
        // The tables' server list: the CDN's would bring the maintenance text instead.
        TestGame.Boot("account=alice");
        GameObject enter = SignInAndSelect(4);

        EngineLoop.Click(enter);
        EngineLoop.Tick();

        Assert.Contains("12-31 20:00", BoxText());
        Assert.False(UIManager.GetUIByUIInfo(31).transform.Find("Tip").gameObject.activeSelf);
    }

    [Fact]
    public void EnterClicksWithinFiveSecondsSendNothingMore()
    {
        Start(() => UIManager.GetUIByUIInfo(31) != null);
        GameObject enter = SignInAndSelect(1);

        // The reply waits unread, so the login screen stays up for the second click.
        UnityPlayerInvoke.IsNetworkTick = false;
        EngineLoop.Click(enter);
        EngineLoop.Tick(4f);
        TestGame.Run(() => LoginRequests == 1);
        EngineLoop.Click(enter);
        UnityPlayerInvoke.IsNetworkTick = true;

        Assert.Equal("操作过于频繁，请稍后再试", enter.transform.parent.Find("MessageTips/Label").GetComponent<UILabel>().text);
        TestGame.Run(() => HotFixStart.LoginSuccess);
        TestGame.Run(() => EngineLoop.Frame > 300);
        Assert.Equal(1, LoginRequests);
    }

    [Fact]
    public void EachNewConnectionLogsInAgain()
    {
        Boot("alice", "S1", () => HotFixStart.LoginSuccess);
        Boot("bob", "S1", () => HotFixStart.LoginSuccess);

        Assert.Equal(2, LoginRequests);
    }

    [Fact]
    public void SelectRoleBringsTheCharactersStateBack()
    {
        Boot("alice", "S1", () => HotFixStart.LoginSuccess);
        GameManager gm = GameManager.gameManager;

        NetworkSystem.Instance.SelectRole("Amber", 10002, 120);
        TestGame.Run(() => gm.PlayerDataPool.AttrData.Level == 120);

        Missions missions = gm.MissionManager.Missions;
        Assert.Equal(120, gm.PlayerDataPool.AttrData.Level);
        Assert.True(missions.GetMissionFlagById(EMissionFlagId.EMF_QQDaTingNewUser));
        Assert.False(missions.GetMissionFlagById(EMissionFlagId.MF_FlashBindMobileReward));
        Assert.Equal(32000, missions.GetMissionDataById(EMissionDataId.EMD_TotalRechargeMoney));
        Assert.True(FlashMgr.Instance.IsSuperVip());
        Assert.True(gm.PlayerDataPool.Money.CanDelMoney(MONEYTYPE.MONEYTYPE_BindYuanBao, 80));
        Assert.Equal("Amber", PlayerPreferenceData.RoleName);
        PlayerData pd = gm.PlayerDataPool;
        Assert.Equal(240, pd.InlayData.GetGongZhenAllLevel());
        Assert.Equal(500, pd.GuShenData.GetAttrDicByAll()[30]);
        Assert.Equal(8, pd.WarPetData.GetTacticalLevel());
        Assert.Equal(8800000, pd.JuBaoData.GlobalCount);
        Assert.Equal(1, pd.JuBaoData.GetWarehouseIndex(30010002));
    }

    [Fact]
    public void ClaimsUpdateMissionsAndFireTheirEvents()
    {
        Boot("alice", "S1", () => HotFixStart.LoginSuccess, "vip_level=3");
        GameManager gm = GameManager.gameManager;
        NetworkSystem.Instance.SelectRole("Amber", 10002, 120);
        TestGame.Run(() => gm.PlayerDataPool.AttrData.Level == 120);
        int flashId = 0;
        int qqCount = 0;
        Action<int> onFlash = id => flashId = id;
        Action<int> onQQ = id => qqCount++;
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_UpdteFlashDaTing, onFlash);
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_QQDaTingRewardInit, onQQ);
        FB_QQDaTingReward daily = FB_QQDaTingRewardProvider.Instance.GetDataById(11);
        Assert.True(FlashMgr.Instance.IsCanGetDayVipLvl(2));
        Assert.Equal((int)EMissionFlag.MissionFlag_Reward, gm.PlayerDataPool.QQGameData.CheckGetQQDaTingReward(daily));

        NetworkSystem.Instance.SendMessage(new CG_ClearCopySceneCD_Ask() { CopySceneId = 201 });
        NetworkSystem.Instance.SendMessage(new CG_FlashDaTingReward_Ask() { Id = 2 });
        NetworkSystem.Instance.SendMessage(new CG_QQDaTingReward_Ask() { Id = 11 });
        NetworkSystem.Instance.SendMessage(new CG_QQDaTingReward_Ask() { Id = 11 });
        TestGame.Run(() => flashId == 2 && qqCount == 1 && EngineLoop.Frame > 220);
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_UpdteFlashDaTing, onFlash);
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_QQDaTingRewardInit, onQQ);

        Assert.False(FlashMgr.Instance.IsCanGetDayVipLvl(2));
        Assert.True(FlashMgr.Instance.IsCanGetDayVipLvl(3));
        Assert.Equal((int)EMissionFlag.MissionFlag_Finished, gm.PlayerDataPool.QQGameData.CheckGetQQDaTingReward(daily));
        // The second daily claim of the day is refused: no second event.
        Assert.Equal(1, qqCount);
        // Dungeon 201 was last entered on 1 January: no cooldown to clear, nothing charged.
        Assert.True(gm.PlayerDataPool.Money.CanDelMoney(MONEYTYPE.MONEYTYPE_BindYuanBao, 80));
    }
}
