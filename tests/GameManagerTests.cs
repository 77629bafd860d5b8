/*
 * Drives a booted game through the shared GameManager, one behaviour per test: the delayed
 * red-point check after item changes, the back-key chain from panels to the quit box, returning to
 * login, dungeon cooldowns against a synced server time, render texture and screen scaling,
 * version checks, scene effects, effect and name-board heights, and head icon names. The static
 * helpers wrap common steps. Boot starts the game, Escape and ClickOK act and run a frame, Count
 * counts raised events, and Bind registers a character with the object manager. The Game
 * collection keeps these tests from running alongside the other classes in it.
 */
using System;
using System.Threading;
using Games.LogicObj;
using Shark;
using UnityEngine;
using Xunit;

[Collection("Game")]
public class GameManagerTests
{
    /// <summary>
    /// Fails the test at once if booting returns null, then hands back the static
    /// GameManager.gameManager.
    /// </summary>
    static GameManager Boot()
    {
        Assert.NotNull(TestGame.Boot());
        return GameManager.gameManager;
    }

    // The back key is read on Android and in the editor.
    static void Escape()
    {
        // Setting the platform before the press lets that check pass outside the editor; the one
        // Tick then handles the key.
        LaunchSettings.Set("platform", "android");
        EngineLoop.PressKey(KeyCode.Escape);
        EngineLoop.Tick();
    }

    static void ClickOK()
    {
        // Expects the message box to be open; its OK button is found by child name and the click
        // acts on the following Tick.
        EngineLoop.Click(UIManager.GetUIByUIInfo(MessageBoxLogic.UIId).transform.Find("OK").gameObject);
        EngineLoop.Tick();
    }

    static Func<int> Count(EEventType e)
    {
        // The handler is never unregistered and the returned reader closes over n, so it reports
        // every raise of the event from this call on, including those after Count returns.
        int n = 0;
        CEventManager.Instance.RegisterEvent(e, () => n++);
        return () => n;
    }

    [Fact]
    public void FrameLoopSwitchesAndDelayedRedPointCheck()
    {
        var gm = Boot();
        var checks = Count(EEventType.Event_CheckAllRedPoint);
        // Switched off when due, the check after a deletion is dropped, not put off.
        UnityPlayerInvoke.IsDelaItemDel = false;
        gm.OnItemDelete();
        EngineLoop.Tick(4f);
        UnityPlayerInvoke.IsDelaItemDel = true;
        EngineLoop.Tick(4f);
        Assert.Equal(0, checks());

        // Two adds 2 s apart still give no check 4 s after the first and exactly one by 8 s, so
        // the second add does not bring a check of its own.
        gm.OnItemAdd();
        EngineLoop.Tick(2f);
        gm.OnItemAdd();
        EngineLoop.Tick(2f);
        Assert.Equal(0, checks());
        EngineLoop.Tick(2f);
        EngineLoop.Tick(2f);
        Assert.Equal(1, checks());
    }

    [Fact]
    public void BackKeyOrderThenExitBox()
    {
        var gm = Boot();
        UIManager.ShowUI(468);
        var shot = Count(EEventType.Event_CloseChatPanel_Shot);
        var chatSet = Count(EEventType.Event_CloseChatingSetPanel);
        gm.PlayerDataPool.IsChatRoomShot = true;
        MainChatUILogic.IsShowingChatingSetPanel = true;
        // Both flags are set for this first press, yet each event counts once at the end, so this
        // press handles only the shot and the next only the setting panel; neither closes panel
        // 468.
        Escape();
        gm.PlayerDataPool.IsChatRoomShot = false;
        Escape();
        MainChatUILogic.IsShowingChatingSetPanel = false;
        Assert.Equal(1, shot());
        Assert.Equal(1, chatSet());
        Assert.NotNull(UIManager.GetUIByUIInfo(468));

        // With the flags clear the third press closes panel 468, the fourth opens the message box,
        // and once that is closed a sixth press reopens it for OK to quit.
        Escape();
        Assert.Null(UIManager.GetUIByUIInfo(468));
        Escape();
        Assert.NotNull(UIManager.GetUIByUIInfo(MessageBoxLogic.UIId));
        Escape(); // tips close first
        Assert.Null(UIManager.GetUIByUIInfo(MessageBoxLogic.UIId));
        Escape();
        ClickOK();
        Assert.True(EngineLoop.IsQuit);
    }

    [Fact]
    public void BackKeyOnActorScene()
    {
        var gm = Boot();
        // On the actor scene the back key leaves panel 75 open but takes panel 90 back to the
        // login interface and resets the equipped hair from 5 to -1.
        Assert.Equal((int)ESceneType.ESCENETYPE_ACTOR, gm.RunningScene);
        UIManager.ShowUI(75);
        Escape();
        Assert.NotNull(UIManager.GetUIByUIInfo(75));

        UIManager.ShowUI(90);
        gm.PlayerDataPool.AvatarData.EquipHairId = 5;
        Escape();
        Assert.Equal(UIType.LoginInterface, UIManager.Instance().m_CurUIId);
        Assert.Equal(-1, gm.PlayerDataPool.AvatarData.EquipHairId);
    }

    [Fact]
    public void BackToLogin()
    {
        var gm = Boot();
        var atLogin = gm.MissionManager;
        // Called while the login interface is still up from boot, BackToLogin leaves the mission
        // manager as it was.
        gm.BackToLogin();
        Assert.Same(atLogin, gm.MissionManager);

        // With login closed and panel 468 open, the same call builds a new mission manager, closes
        // 468, reopens login and switches the running scene to login.
        UIManager.CloseUI(UIType.LoginInterface);
        UIManager.ShowUI(468);
        gm.BackToLogin();
        Assert.NotSame(atLogin, gm.MissionManager);
        Assert.Null(UIManager.GetUIByUIInfo(468));
        Assert.NotNull(UIManager.GetUIByUIInfo(UIType.LoginInterface));
        Assert.Equal((int)GameDefine_Globe.SCENE_DEFINE.SCENE_LOGIN, gm.RunningScene);
    }

    [Fact]
    public void DungeonCooldown()
    {
        var gm = Boot();
        // Ticks are 100 ns, so dividing by 10000 passes milliseconds; the checks below measure
        // against 03-10 12:00:00.
        ServerTimeHelper.SyncServerTime(new DateTime(2026, 3, 10, 12, 0, 0).Ticks / 10000);
        var m = gm.MissionManager.Missions;
        m.SetMissionData((int)EMissionDataId.EMD_CopySceneEnterTime_201, 310115000); // 03-10 11:50:00, cooldown 1800 s
        // The false argument keeps the message box shut, as the next assert checks.
        Assert.True(gm.IsCopySceneCD(201, false));
        Assert.Null(UIManager.GetUIByUIInfo(MessageBoxLogic.UIId));
        // Read as MMddHHmmss this is 03-10 11:29:59, 1801 s before the synced time and one second
        // past the 1800 s cooldown.
        m.SetMissionData((int)EMissionDataId.EMD_CopySceneEnterTime_201, 310112959);
        Assert.False(gm.IsCopySceneCD(201));
        // A zero entry time, and dungeon 203 whose entry time is never set, both count as out of
        // cooldown.
        m.SetMissionData((int)EMissionDataId.EMD_CopySceneEnterTime_201, 0);
        Assert.False(gm.IsCopySceneCD(201));
        Assert.False(gm.IsCopySceneCD(203));

        ServerTimeHelper.SyncServerTime(new DateTime(2026, 1, 1, 0, 10, 0).Ticks / 10000);
        m.SetMissionData((int)EMissionDataId.EMD_CopySceneEnterTime_201, 1231235500); // Dec 31 this year
        Assert.False(gm.IsCopySceneCD(201));
        // 01-01 00:05:00 is 300 s before 00:10:00, inside the cooldown; with the default argument
        // the box opens, and OK brings the tip from dictionary entry 3103.
        m.SetMissionData((int)EMissionDataId.EMD_CopySceneEnterTime_201, 101000500);
        Assert.True(gm.IsCopySceneCD(201));
        ClickOK();
        Assert.Equal(StrDictionary.GetClientDictionaryString(3103), TestGame.TipText());
        // Puts server time back on local time for the tests that follow.
        ServerTimeHelper.SyncServerTime(ServerTimeHelper.CurLocalTime);
    }

    [Fact]
    public void QualityAndScreenScale()
    {
        var gm = Boot();
        // Mode 2 builds a 1200-wide texture and mode 0 an 1800-wide one; the rebuild must repoint
        // both the fake-object camera and a UITexture under the UI root that showed the old one.
        gm.ResetRenderTexture(2);
        Assert.Equal(1200, gm.FakeTexture.width);
        var shown = new GameObject("T").AddComponent<UITexture>();
        shown.transform.parent = UIRoot.list[0].transform;
        shown.mainTexture = gm.FakeTexture;
        gm.ActiveScene.FakeObjRoot = new GameObject("Fake");
        var cam = gm.ActiveScene.FakeObjRoot.AddComponent<Camera>();
        gm.ResetRenderTexture(0);
        Assert.Equal(1800, gm.FakeTexture.width);
        Assert.Same(gm.FakeTexture, cam.targetTexture);
        Assert.Same(gm.FakeTexture, shown.mainTexture);

        int quality = PlayerPreferenceData.GameFrameQuality;
        Screen.SetResolution(1920, 1080, true);
        LaunchSettings.Set("platform", "android");
        PlayerPreferenceData.GameFrameQuality = (int)EGameQualitySetting.Low;
        gm.OnApplicationPause(false);
        // On Android at low quality the height becomes 756, which is 1080 × 0.7; very high
        // restores the full 1080.
        Assert.Equal(756, Screen.currentResolution.height);
        PlayerPreferenceData.GameFrameQuality = (int)EGameQualitySetting.VeryHigh;
        gm.OnApplicationPause(false);
        Assert.Equal(1080, Screen.currentResolution.height);
        // The preference is read and set through static members, so it is put back for later
        // tests.
        PlayerPreferenceData.GameFrameQuality = quality;
    }

    [Fact]
    public void VersionCheckQueuesUpdate()
    {
        var gm = Boot();
        GfxLogicBrige.Instance.GameVersion = "1.2.3.40";
        // A value equal to the version's last part, 40, queues nothing; 41 adds the client-update
        // event to the current list.
        gm.CheckUpdate("40");
        Assert.False(gm.FuncEventManager.IsContainsCurList(EFuncEventType.EFuncEventType_ClientUpdate));
        gm.CheckUpdate("41");
        Assert.True(gm.FuncEventManager.IsContainsCurList(EFuncEventType.EFuncEventType_ClientUpdate));
    }

    [Fact]
    public void SceneEffects()
    {
        var gm = Boot();
        GameObject dust = new GameObject("D"), zone = new GameObject("Z");
        gm.CacheSceneEffectList.Add(new DymaticSceneEffect(800124, dust));
        gm.CacheSceneEffectList.Add(new DymaticSceneEffect(1000000, zone) { AnQuanQuRadius = 30 });
        // In scene 112 the dust effect shows on load end, ShowChiJiSceneEffect scales the zone
        // object to its AnQuanQuRadius of 30, and UnLoadSceneEffect hides the dust again.
        gm.RunningScene = 112;
        gm.OnSceneLoadEnd();
        Assert.True(dust.activeSelf);
        gm.ShowChiJiSceneEffect();
        Assert.Equal(30f, zone.transform.localScale.x);
        gm.UnLoadSceneEffect();
        Assert.False(dust.activeSelf);
    }

    /// <summary>
    /// Creates a named object at pos, adds T through ObjFactory, sets its ServerID and registers it
    /// with ObjManager so lookups by that id find it.
    /// </summary>
    static T Bind<T>(int id, Vector3 pos) where T : Obj_Character, new()
    {
        var go = new GameObject(typeof(T).Name + id);
        go.transform.position = pos;
        var obj = ObjFactory.Inst.AddComponent<T>(go);
        obj.ServerID = id;
        Singleton<ObjManager>.Instance.AddObjCharacter(obj);
        return obj;
    }

    [Fact]
    public void KingWorshipHeights()
    {
        var gm = Boot();
        Bind<Obj_OtherPlayer>(1, Vector3.zero).BaseAttr.RoleBaseID = 1; // model 1.85 high
        Bind<Obj_OtherPlayer>(2, Vector3.one).BaseAttr.RoleBaseID = 2; // model 1.7 high
        gm.KingMoBaiEffect(1, 2, EKingMoBaiType.Worship);
        var root = UnityInvoke.Instance.gameObject.transform;
        // The effect is taken as the newest child under UnityInvoke's root.
        var effect = root.GetChild(root.childCount - 1);
        // 0.925 is half the first model's 1.85 with its feet at y 0; after one second the effect
        // stands at 2.02, 1.02 above the second player at y 1.
        Assert.Equal(0.925f, effect.position.y, 3);
        EngineLoop.Tick(1f);
        Assert.Equal(2.02f, effect.position.y, 3);
    }

    [Fact]
    public void NameBoardHeights()
    {
        var gm = Boot();
        var me = Bind<Obj_MainPlayer>(1, Vector3.zero);
        me.MountID = 3;
        me.MountNameBoardHeight = 0.5f;
        Singleton<ObjManager>.Instance.SetMainPlayer(me);
        Func<GameObject, bool, float> height = (go, bridge) =>
        {
            // Each case starts at 9, so any other result shows BillSetAttr wrote the height.
            var b = new BillBoard { m_BindObj = go, IsJumpBridge = bridge, fDeltaHeight = 9f };
            gm.BillSetAttr(b);
            return b.fDeltaHeight;
        };
        // The mounted main player's 2.5 and the flying player's 3 exceed the NPC's 2 by their set
        // heights of 0.5 and 1; a jump-bridge board gives 2.5 too, though bound to an unrelated
        // object.
        Assert.Equal(2.5f, height(me.gameObject, false));
        Assert.Equal(2.5f, height(new GameObject("Bridge"), true));
        var other = Bind<Obj_OtherPlayer>(2, Vector3.zero);
        other.IsFlying = true;
        other.FlyNameBoardHeight = 1f;
        Assert.Equal(3f, height(other.gameObject, false));
        Assert.Equal(2f, height(Bind<Obj_NPC>(3, Vector3.zero).gameObject, false));
        var point = new GameObject("Point");
        ObjFactory.Inst.AddComponent<Obj_GroupPoint>(point);
        Assert.Equal(1f, height(point, false));
        var soul = new GameObject("XingHun");
        ComponentFactory.Inst.CheckAndCreateComponent<Obj_XingHun>(soul);
        Assert.Equal(1.8f, height(soul, false));
        // Lookups only find: an unmatched object keeps its height.
        Assert.Equal(9f, height(new GameObject("Rock"), false));
    }

    [Fact]
    public void HeadIconsAndCameraEffects()
    {
        var gm = Boot();
        var head = new GameObject("Head").AddComponent<UISprite>();
        gm.SetHeadIcon(head, 3, 1);
        // The second number is padded to two digits and the first is not, so 3 and 20 stay as they
        // are; the grey variant adds _hui.
        Assert.Equal("touxiang_icon_3_01", head.spriteName);
        gm.SetHeadIconHui(head, 20, 2);
        Assert.Equal("touxiang_icon_20_02_hui", head.spriteName);

        var effects = GfxLogicBrige.Instance.CameraEffectManager;
        // Camera effects are children named Effect_ plus the id, switched on and off in place.
        gm.ShowCameraEffect(2);
        var effect = effects.transform.Find("Effect_2").gameObject;
        Assert.True(effect.activeSelf);
        gm.HideCameraEffect(2);
        Assert.False(effect.activeSelf);
    }
}
