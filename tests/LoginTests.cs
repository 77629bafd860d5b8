using System;
using Shark;
using UnityEngine;
using Xunit;

/// <summary>
/// Login and entering the game against the server stand-in, started in the test, with the server
/// list from the stand-in's CDN side: from the login screen and on the 360-Wan auto-login path.
/// </summary>
[Collection("Game")]
public class LoginTests : IDisposable
{
    private readonly GameServerStub m_Server;

    public LoginTests()
    {
        m_Server = TestGame.StartServer();
    }

    public void Dispose()
    {
        NetworkSystem.Instance.Reset(true);
        m_Server.Dispose();
    }

    /// <summary>Starts the game as a 360-Wan launch and runs frames until the condition holds.</summary>
    void Boot(string account, string skey, Func<bool> until)
    {
        TestGame.BootWithServer(m_Server, "ly=wan360", "skey=" + skey, "uid=" + account);
        TestGame.Run(until);
    }

    static string BoxText()
    {
        return UIManager.GetUIByUIInfo(MessageBoxLogic.UIId).transform.Find("Text").GetComponent<UILabel>().text;
    }

    [Fact]
    public void AutoLoginSendsOneLoginAndTheReplyOpensRoleSelect()
    {
        Boot("alice", "S1", () => UIManager.GetUIByUIInfo(90) != null);

        Assert.True(HotFixStart.LoginSuccess);
        Assert.Equal(1, TestGame.Logins());
        SelectRoleUILogic select = ComponentFactory.Inst.FindComponent<SelectRoleUILogic>(UIManager.GetUIByUIInfo(90));
        Assert.NotNull(select);
        // More frames on the same connection send nothing more.
        TestGame.Run(() => false);
        Assert.Equal(1, TestGame.Logins());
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
        Assert.Equal(0, TestGame.Logins());
    }

    [Fact]
    public void CreateRoleLogsAFreshAccountInOnTheCreationPanel()
    {
        TestGame.BootWithServer(m_Server, "customaccount=1");
        string before = PlayerPreferenceData.LastAccount;

        EngineLoop.Click(UIManager.GetUIByUIInfo(UIType.LoginInterface).transform.Find("Create").gameObject);
        TestGame.Run(() => UIManager.GetUIByUIInfo(90) != null);

        string account = GameManager.gameManager.LoginInfo.AccData.m_account;
        Assert.NotEqual(before, account);
        Assert.Equal(PlayerPreferenceData.LastAccount, account);
        Assert.Equal(1, TestGame.Logins());
        Transform select = UIManager.GetUIByUIInfo(90).transform;
        Assert.True(select.Find("CreateRoleUI").gameObject.activeSelf);
        Assert.False(select.Find("SelectPanel").gameObject.activeSelf);
    }

    [Fact]
    public void EnteringAServerNotOpenYetShowsItsOpeningTime()
    {
        // The tables' server list: the CDN's would bring the maintenance text instead.
        TestGame.Boot("account=alice");
        GameObject enter = TestGame.SelectServer(4);

        EngineLoop.Click(enter);
        EngineLoop.Tick();

        Assert.Contains("12-31 20:00", BoxText());
        Assert.False(UIManager.GetUIByUIInfo(UIType.LoginInterface).transform.Find("Tip").gameObject.activeSelf);
    }

    [Fact]
    public void EnterClicksWithinFiveSecondsSendNothingMore()
    {
        TestGame.BootWithServer(m_Server);
        GameObject enter = TestGame.SelectServer(1);

        // The reply waits unread, so the login screen stays up for the second click, 4 s of game time later.
        UnityPlayerInvoke.IsNetworkTick = false;
        EngineLoop.Click(enter);
        EngineLoop.Tick(4f);
        EngineLoop.Click(enter);
        UnityPlayerInvoke.IsNetworkTick = true;

        Assert.Equal("操作过于频繁，请稍后再试", enter.transform.parent.Find("MessageTips/Label").GetComponent<UILabel>().text);
        TestGame.Run(() => HotFixStart.LoginSuccess);
        TestGame.Run(() => EngineLoop.Frame > 300);
        Assert.Equal(1, TestGame.Logins());
    }

    [Fact]
    public void EachServerRowReachesItsOwnWorld()
    {
        // 白虎 (world 102) lists alice's one role there, not her three on 青龙 (world 101).
        Transform roles = TestGame.LogIn(m_Server, "alice", 2).transform.Find("SelectPanel/Roles");

        Assert.Equal("Alder", roles.Find("Role1/NameLabel").GetComponent<UILabel>().text);
        Assert.True(roles.Find("Role2/CreateRole").gameObject.activeSelf);
    }

    /// <summary>Logs in on 青龙 as alice and enters the game as Amber; runs frames until her state is back.</summary>
    PlayerData EnterAsAmber()
    {
        Transform select = TestGame.LogIn(m_Server, "alice", 1).transform;
        PlayerData pd = GameManager.gameManager.PlayerDataPool;

        // Amber, the second by guid.
        EngineLoop.Click(select.Find("SelectPanel/Roles/Role2/Button").gameObject);
        EngineLoop.Tick();
        EngineLoop.Click(select.Find("SelectPanel/Enter").gameObject);
        TestGame.Run(() => pd.JuBaoData.GlobalCount != 0);
        return pd;
    }

    [Fact]
    public void SelectRoleBringsTheCharactersStateBack()
    {
        PlayerData pd = EnterAsAmber();

        Missions missions = GameManager.gameManager.MissionManager.Missions;
        Assert.Equal(120, pd.AttrData.Level);
        Assert.True(missions.GetMissionFlagById(EMissionFlagId.EMF_QQDaTingNewUser));
        Assert.False(missions.GetMissionFlagById(EMissionFlagId.MF_FlashBindMobileReward));
        Assert.Equal(32000, missions.GetMissionDataById(EMissionDataId.EMD_TotalRechargeMoney));
        Assert.True(FlashMgr.Instance.IsSuperVip());
        Assert.True(pd.Money.CanDelMoney(MONEYTYPE.MONEYTYPE_BindYuanBao, 80));
        Assert.Equal("Amber", PlayerPreferenceData.RoleName);
        Assert.Equal(240, pd.InlayData.GetGongZhenAllLevel());
        Assert.Equal(500, pd.GuShenData.GetAttrDicByAll()[30]);
        Assert.Equal(8, pd.WarPetData.GetTacticalLevel());
        Assert.Equal(8800000, pd.JuBaoData.GlobalCount);
        Assert.Equal(1, pd.JuBaoData.GetWarehouseIndex(30010002));
    }

    [Fact]
    public void ClearRefusedForNoCooldownShowsNoMoneyTip()
    {
        PlayerData pd = EnterAsAmber();
        // The client counts dungeon 201 entered now; the server holds 1 January, so no cooldown to clear.
        GameManager.gameManager.MissionManager.Missions.SetMissionData((int)EMissionDataId.EMD_CopySceneEnterTime_201, int.Parse(DateTime.Now.ToString("MMddHHmmss")));
        Assert.True(GameManager.gameManager.IsCopySceneCD(201));

        string noMoney = StrDictionary.GetClientDictionaryString(3103);
        EngineLoop.Click(UIManager.GetUIByUIInfo(MessageBoxLogic.UIId).transform.Find("OK").gameObject);
        TestGame.Run(() => TestGame.TipText() == noMoney, 200);

        Assert.NotEqual(noMoney, TestGame.TipText());
        Assert.True(pd.Money.CanDelMoney(MONEYTYPE.MONEYTYPE_BindYuanBao, 80));
    }
}
