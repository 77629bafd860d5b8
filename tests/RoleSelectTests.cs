/*
 * Logs alice, bob or newbie in to a server stub started per test and checks the role select
 * screen: slot order by guid and the last-played selection, the four-slot limit, ban and
 * resource-pack refusals, the entering countdown, and the creation panel with its back button. The
 * constructor clears ButtonLocked and the saved role preferences. Later asserts read an empty
 * RoleName and a false ButtonLocked as proof that no role was entered. Dispose resets the network
 * before disposing the stub.
 */
using System;
using Shark;
using UnityEngine;
using Xunit;

[Collection("Game")]
public class RoleSelectTests : IDisposable
{
    /// <summary>
    /// Field initialisers run before the constructor, so the stub is already up when the
    /// preferences are cleared.
    /// </summary>
    private readonly GameServerStub m_Server = TestGame.StartServer();

    public RoleSelectTests()
    {
        // These are static, so values left by an earlier test would otherwise pick a slot or look
        // like an entered role.
        SelectRoleUILogic.ButtonLocked = false;
        PlayerPreferenceData.CurGuid = -1;
        PlayerPreferenceData.RoleName = "";
        PlayerPreferenceData.LastLevel = -1;
    }

    public void Dispose()
    {
        NetworkSystem.Instance.Reset(true);
        m_Server.Dispose();
    }

    /// <summary>Logs in from the login screen on 青龙; the login reply opens role select with the account's roles there.</summary>
    GameObject Open(string account)
    {
        return TestGame.LogIn(m_Server, account, 1);
    }

    static Transform Find(GameObject root, string path)
    {
        return root.transform.Find(path);
    }

    static bool Active(GameObject root, string path)
    {
        return Find(root, path).gameObject.activeSelf;
    }

    static void Click(GameObject root, string path)
    {
        // Fails if the click was not taken, then runs one frame for it to act.
        Assert.True(EngineLoop.Click(Find(root, path).gameObject));
        EngineLoop.Tick();
    }

    [Fact]
    public void ScreenSortsRolesByGuidAndSelectsLastPlayed()
    {
        // Saved guid 10002 is Amber; sorted by guid into 10001, 10002, 10003 she sits in the
        // second slot, index 1.
        PlayerPreferenceData.CurGuid = 10002;
        PlayerPreferenceData.RoleName = "Amber";
        PlayerPreferenceData.LastLevel = 120;

        // The server lists Aria (10003), Alba (10001), Amber (10002).
        GameObject ui = Open("alice");

        Assert.Equal("Alba", Find(ui, "SelectPanel/Roles/Role1/NameLabel").GetComponent<UILabel>().text);
        Assert.Equal("Amber", Find(ui, "SelectPanel/Roles/Role2/NameLabel").GetComponent<UILabel>().text);
        Assert.Equal("Aria", Find(ui, "SelectPanel/Roles/Role3/NameLabel").GetComponent<UILabel>().text);
        Assert.True(Active(ui, "SelectPanel/Roles/Role4/CreateRole"));
        Assert.Equal(1, GameManager.gameManager.SelectRoleNum);
        Assert.True(Active(ui, "SelectPanel/Roles/Role2/SelectBg"));
        Assert.False(Active(ui, "SelectPanel/Roles/Role1/SelectBg"));
        GameObject model = GameObject.Find("ShowRoot").transform.Find("SelectRole_1").gameObject;
        Assert.True(model.activeSelf);

        // A drag turns the shown model about its up axis.
        RotateSelectRoleCamera camera = ComponentFactory.Inst.FindComponent<SelectRoleUILogic>(ui).RotateLogic;
        Quaternion before = model.transform.Find("Model").localRotation;
        // Without OnDragStart first, the drag leaves the rotation unchanged.
        camera.OnDrag(new Vector3(10, 0, 0));
        Assert.Equal(before, model.transform.Find("Model").localRotation);
        camera.OnDragStart();
        camera.OnDrag(new Vector3(10, 0, 0));
        camera.OnDragEnd();
        Assert.NotEqual(before, model.transform.Find("Model").localRotation);

        // Another slot: its model shows and the first one hides.
        Click(ui, "SelectPanel/Roles/Role3/Button");
        // Indexes count from 0, so the third slot gives 2.
        Assert.Equal(2, GameManager.gameManager.SelectRoleNum);
        Assert.False(model.activeSelf);
        Assert.True(GameObject.Find("ShowRoot").transform.Find("SelectRole_2").gameObject.activeSelf);
    }

    [Fact]
    public void RolesBeyondTheFourSlotsAreLeftOut()
    {
        lock (m_Server.World.SyncRoot)
        {
            // Adds Avery 10005 and Axel 10006 to alice on world 101, five roles in all, holding
            // the world's SyncRoot while seeding.
            m_Server.World.LoadSeed("char\talice\t101\t10005\tAvery\t20\t10\t1\t-1\t-1\t-1\t0\t-\t0\t0\t900\t0\n"
                + "char\talice\t101\t10006\tAxel\t20\t10\t1\t-1\t-1\t-1\t0\t-\t0\t0\t900\t0");
        }
        PlayerPreferenceData.CurGuid = 10006;
        PlayerPreferenceData.RoleName = "Axel";
        PlayerPreferenceData.LastLevel = 20;

        GameObject ui = Open("alice");

        // The four slots take guids up to 10005, so Axel is dropped; the saved guid 10006 matches
        // no slot and the selection falls back to the first.
        Assert.Equal("Avery", Find(ui, "SelectPanel/Roles/Role4/NameLabel").GetComponent<UILabel>().text);
        Assert.True(Active(ui, "SelectPanel/Roles/Role1/SelectBg"));
    }

    [Fact]
    public void BannedRoleShowsMinutesLeftAndDoesNotEnter()
    {
        // Brisk's ban has 90 minutes to run from the server's start.
        GameObject ui = Open("bob");
        Click(ui, "SelectPanel/Roles/Role2/Button");

        Click(ui, "SelectPanel/Enter");

        // Entry 11314 is filled with 89 minutes; RoleName staying empty shows the role was not
        // entered.
        Assert.Equal(StrDictionary.GetClientDictionaryString(11314, 89), TestGame.TipText());
        Assert.False(SelectRoleUILogic.ButtonLocked);
        Assert.Equal("", PlayerPreferenceData.RoleName);
    }

    [Fact]
    public void HighLevelRoleNeedsTheResourcePack()
    {
        // Bram, level 210.
        GameObject ui = Open("bob");

        Click(ui, "SelectPanel/Enter");
        Assert.False(SelectRoleUILogic.ButtonLocked);
        Assert.Equal("", PlayerPreferenceData.RoleName);

        // Entering stays refused until the batch sub-version is 2; then the button locks, the name
        // and level 210 are stored and the window background opens.
        GfxLogicBrige.Instance.m_BatchSubVersion = "2";
        Click(ui, "SelectPanel/Enter");
        Assert.True(SelectRoleUILogic.ButtonLocked);
        Assert.Equal("Bram", PlayerPreferenceData.RoleName);
        Assert.Equal(210, GameManager.gameManager.PlayerDataPool.AttrData.Level);
        Assert.NotNull(UIManager.GetUIByUIInfo(UIType.WindowBackground));
    }

    [Fact]
    public void CountdownEntersByItselfOnce()
    {
        GameObject ui = Open("alice");
        int seconds = FB_ClientConfigProvider.Instance.GetDataById(40102).Param;

        // At most seconds + 2 one-second ticks, stopping once a role is entered; CurGuid is -1
        // here, so the first slot, Alba, is entered.
        for (int i = 0; i <= seconds + 1 && PlayerPreferenceData.RoleName == ""; i++)
        {
            EngineLoop.Tick(1f);
        }
        Assert.Equal("Alba", PlayerPreferenceData.RoleName);
        Assert.True(SelectRoleUILogic.ButtonLocked);

        // The next tick resets the count instead of entering again.
        PlayerPreferenceData.RoleName = "";
        EngineLoop.Tick(1f);
        Assert.Equal("", Find(ui, "SelectPanel/CountDown").GetComponent<UILabel>().text);
        EngineLoop.Tick(1f);
        Assert.Equal("", PlayerPreferenceData.RoleName);
        // Entry 30632 with the configured seconds shows the countdown started again.
        Assert.Equal(StrDictionary.GetClientDictionaryString(30632, seconds), Find(ui, "SelectPanel/CountDown").GetComponent<UILabel>().text);
    }

    [Fact]
    public void EmptySlotOpensCreationAndBackReturnsToTheRoles()
    {
        GameObject ui = Open("alice");

        Click(ui, "SelectPanel/Roles/Role4/Button");

        Assert.True(Active(ui, "CreateRoleUI"));
        Assert.False(Active(ui, "SelectPanel"));
        // The fourth slot is index 3, and the jobs panel has one child per creation table row.
        Assert.Equal(3, GameManager.gameManager.SelectRoleNum);
        Assert.Equal(FB_CreatePlayerProvider.Instance.ListData.Count, Find(ui, "CreateRoleUI/Jobs").childCount);
        Assert.True(GameObject.Find("ShowRoot").transform.Find("CreateRole_3").gameObject.activeSelf);

        Click(ui, "CreateRoleUI/Back");
        Assert.False(Active(ui, "CreateRoleUI"));
        Assert.True(Active(ui, "SelectPanel"));
        // Back sets the index to 0.
        Assert.Equal(0, GameManager.gameManager.SelectRoleNum);
    }

    [Fact]
    public void BackFromCreationWithNoRolesGoesToLogin()
    {
        // An account with no roles opens the creation panel straight away, with the login screen
        // closed.
        GameObject ui = Open("newbie");
        Assert.True(Active(ui, "CreateRoleUI"));
        Assert.Null(UIManager.GetUIByUIInfo(UIType.LoginInterface));

        // With no roles to return to, Back reopens the login interface as the current UI.
        Click(ui, "CreateRoleUI/Back");

        Assert.NotNull(UIManager.GetUIByUIInfo(UIType.LoginInterface));
        Assert.Equal(UIType.LoginInterface, UIManager.Instance().m_CurUIId);
    }
}
