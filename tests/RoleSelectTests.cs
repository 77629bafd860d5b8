using System.Collections.Generic;
using System.Threading;
using UnityEngine;
using Xunit;

[Collection("Game")]
public class RoleSelectTests
{
    /// <summary>Starts the game to the login screen, then closes it so that what opens next shows.</summary>
    static void Boot()
    {
        Assert.NotNull(TestGame.Boot());
        UIManager.CloseUI(31);
        SelectRoleUILogic.ButtonLocked = false;
        PlayerPreferenceData.CurGuid = -1;
        PlayerPreferenceData.RoleName = "";
        PlayerPreferenceData.LastLevel = -1;
    }

    static CharListUnit Role(long guid, string name, int menPai, int sex, int level)
    {
        return new CharListUnit { CharGuid = guid, CharName = name, CharMenPai = menPai, CharSex = sex, CharLvl = level, AvatarHair = -1, AvatarCloth = -1, AvatarWeapon = -1 };
    }

    /// <summary>Opens the role select screen as the login reply does: UI 90, then the role list.</summary>
    static GameObject Open(List<CharListUnit> roles)
    {
        UIManager.ShowUI(90, (ok, p) =>
        {
            GameObject go = UIManager.GetUIByUIInfo(90);
            ComponentFactory.Inst.CheckAndCreateComponent<SelectRoleUILogic>(go).InitByCharList(roles);
        });
        EngineLoop.Tick();
        return UIManager.GetUIByUIInfo(90);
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
        Assert.True(EngineLoop.Click(Find(root, path).gameObject));
        EngineLoop.Tick();
    }

    [Fact]
    public void ScreenSortsRolesByGuidAndSelectsLastPlayed()
    {
        Boot();
        PlayerPreferenceData.CurGuid = 12;
        PlayerPreferenceData.RoleName = "A";
        PlayerPreferenceData.LastLevel = 60;
        List<CharListUnit> roles = new List<CharListUnit> { Role(30, "C", 30, 1, 10), Role(7, "B", 20, 2, 30), Role(12, "A", 10, 1, 60) };

        GameObject ui = Open(roles);

        Assert.Equal(new long[] { 7, 12, 30 }, roles.ConvertAll(r => r.CharGuid).ToArray());
        Assert.Equal("B", Find(ui, "SelectPanel/Roles/Role1/NameLabel").GetComponent<UILabel>().text);
        Assert.Equal("A", Find(ui, "SelectPanel/Roles/Role2/NameLabel").GetComponent<UILabel>().text);
        Assert.Equal("C", Find(ui, "SelectPanel/Roles/Role3/NameLabel").GetComponent<UILabel>().text);
        Assert.True(Active(ui, "SelectPanel/Roles/Role4/CreateRole"));
        Assert.Equal(1, GameManager.gameManager.SelectRoleNum);
        Assert.True(Active(ui, "SelectPanel/Roles/Role2/SelectBg"));
        Assert.False(Active(ui, "SelectPanel/Roles/Role1/SelectBg"));
        GameObject model = GameObject.Find("ShowRoot").transform.Find("SelectRole_1").gameObject;
        Assert.True(model.activeSelf);

        // A drag turns the shown model about its up axis.
        RotateSelectRoleCamera camera = ComponentFactory.Inst.FindComponent<SelectRoleUILogic>(ui).RotateLogic;
        Quaternion before = model.transform.Find("Model").localRotation;
        camera.OnDrag(new Vector3(10, 0, 0));
        Assert.Equal(before, model.transform.Find("Model").localRotation);
        camera.OnDragStart();
        camera.OnDrag(new Vector3(10, 0, 0));
        camera.OnDragEnd();
        Assert.NotEqual(before, model.transform.Find("Model").localRotation);

        // Another slot: its model shows and the first one hides.
        Click(ui, "SelectPanel/Roles/Role3/Button");
        Assert.Equal(2, GameManager.gameManager.SelectRoleNum);
        Assert.False(model.activeSelf);
        Assert.True(GameObject.Find("ShowRoot").transform.Find("SelectRole_2").gameObject.activeSelf);
    }

    [Fact]
    public void BannedRoleShowsMinutesLeftAndDoesNotEnter()
    {
        Boot();
        CharListUnit role = Role(1, "Banned", 10, 1, 20);
        role.BanTime = ServerTimeHelper.CurServerTime + 150000;
        GameObject ui = Open(new List<CharListUnit> { role });

        Click(ui, "SelectPanel/Enter");

        Assert.Equal(StrDictionary.GetClientDictionaryString(11314, 2), TestGame.TipText());
        Assert.False(SelectRoleUILogic.ButtonLocked);
        Assert.Equal("", PlayerPreferenceData.RoleName);
    }

    [Fact]
    public void HighLevelRoleNeedsTheResourcePack()
    {
        Boot();
        GfxLogicBrige.Instance.m_BatchSubVersion = "1";
        GameObject ui = Open(new List<CharListUnit> { Role(1, "High", 10, 1, 200) });

        Click(ui, "SelectPanel/Enter");
        Assert.False(SelectRoleUILogic.ButtonLocked);
        Assert.Equal("", PlayerPreferenceData.RoleName);

        GfxLogicBrige.Instance.m_BatchSubVersion = "2";
        Click(ui, "SelectPanel/Enter");
        Assert.True(SelectRoleUILogic.ButtonLocked);
        Assert.Equal("High", PlayerPreferenceData.RoleName);
        Assert.Equal(200, GameManager.gameManager.PlayerDataPool.AttrData.Level);
        Assert.NotNull(UIManager.GetUIByUIInfo(UIType.WindowBackground));
    }

    [Fact]
    public void CountdownEntersByItselfOnce()
    {
        Boot();
        int seconds = FB_ClientConfigProvider.Instance.GetDataById(40102).Param;
        GameObject ui = Open(new List<CharListUnit> { Role(5, "Idle", 20, 2, 30) });

        for (int i = 0; i <= seconds + 1 && PlayerPreferenceData.RoleName == ""; i++)
        {
            EngineLoop.Tick(1f);
        }
        Assert.Equal("Idle", PlayerPreferenceData.RoleName);
        Assert.True(SelectRoleUILogic.ButtonLocked);

        // The next tick resets the count instead of entering again.
        PlayerPreferenceData.RoleName = "";
        EngineLoop.Tick(1f);
        Assert.Equal("", Find(ui, "SelectPanel/CountDown").GetComponent<UILabel>().text);
        EngineLoop.Tick(1f);
        Assert.Equal("", PlayerPreferenceData.RoleName);
        Assert.Equal(StrDictionary.GetClientDictionaryString(30632, seconds), Find(ui, "SelectPanel/CountDown").GetComponent<UILabel>().text);
    }

    [Fact]
    public void EmptySlotOpensCreationAndBackReturnsToTheRoles()
    {
        Boot();
        GameObject ui = Open(new List<CharListUnit> { Role(5, "Only", 20, 2, 30) });

        Click(ui, "SelectPanel/Roles/Role3/Button");

        Assert.True(Active(ui, "CreateRoleUI"));
        Assert.False(Active(ui, "SelectPanel"));
        Assert.Equal(2, GameManager.gameManager.SelectRoleNum);
        Assert.Equal(FB_CreatePlayerProvider.Instance.ListData.Count, Find(ui, "CreateRoleUI/Jobs").childCount);
        Assert.True(GameObject.Find("ShowRoot").transform.Find("CreateRole_2").gameObject.activeSelf);

        Click(ui, "CreateRoleUI/Back");
        Assert.False(Active(ui, "CreateRoleUI"));
        Assert.True(Active(ui, "SelectPanel"));
        Assert.Equal(0, GameManager.gameManager.SelectRoleNum);
    }

    [Fact]
    public void BackFromCreationWithNoRolesGoesToLogin()
    {
        Boot();
        GameObject ui = Open(new List<CharListUnit>());
        Assert.True(Active(ui, "CreateRoleUI"));
        Assert.Null(UIManager.GetUIByUIInfo(31));

        Click(ui, "CreateRoleUI/Back");

        Assert.NotNull(UIManager.GetUIByUIInfo(31));
        Assert.Equal(31, UIManager.Instance().m_CurUIId);
    }
}
