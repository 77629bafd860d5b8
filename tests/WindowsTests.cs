/*
 * Tests game windows and the reward-state data behind them by booting to the login screen through
 * TestGame.Boot, closing it, then writing mission data, mission flags or player data directly
 * before opening a window with one frame. Assertions read widgets by transform path: active state
 * through On, label text through Text, and shown grid children through Rows. After changing data,
 * the tests fire CEventManager events on an already open window, so they check its refresh path
 * rather than a fresh open. One test connects to a GameServerStub on a random loopback port and
 * runs frames until replies arrive.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Shark;
using UnityEngine;
using Xunit;

/// <summary>
/// xUnit runs tests in the same collection one after another, which keeps these tests from
/// overlapping on the static GameManager, UIManager and EngineLoop state.
/// </summary>
[Collection("Game")]
public class WindowsTests
{
    /// <summary>Starts the game to the login screen and closes it; the windows then open on their own.</summary>
    static void Boot(params string[] settings)
    {
        TestGame.Boot(settings);
        UIManager.CloseUI(UIType.LoginInterface);
    }

    /// <summary>
    /// Read through GameManager on every access, so each test sees the instances created by its own
    /// boot.
    /// </summary>
    static Missions M { get { return GameManager.gameManager.MissionManager.Missions; } }
    static PlayerData P { get { return GameManager.gameManager.PlayerDataPool; } }

    /// <summary>
    /// Two-digit year times 10000 plus month times 100 plus day, so the digits read yymmdd; tests
    /// store this in mission data slots as a claim date.
    /// </summary>
    static int Today(DateTime t) { return t.Year % 100 * 10000 + t.Month * 100 + t.Day; }

    static GameObject Open(int id)
    {
        UIManager.ShowUI(id);
        // One frame lets the window that ShowUI requested be built before it is looked up.
        EngineLoop.Tick();
        return UIManager.GetUIByUIInfo(id);
    }

    /// <summary>
    /// Uses activeSelf, so a widget under a hidden parent still counts as on; a wrong path throws
    /// instead of returning false.
    /// </summary>
    static bool On(GameObject root, string path) { return root.transform.Find(path).gameObject.activeSelf; }
    static string Text(GameObject root, string path) { return root.transform.Find(path).GetComponent<UILabel>().text; }

    /// <summary>Active rows of a grid, in order.</summary>
    static List<GameObject> Rows(GameObject root, string grid)
    {
        List<GameObject> rows = new List<GameObject>();
        // Enumerating a Transform walks its direct children in sibling order.
        foreach (Transform t in root.transform.Find(grid))
        {
            // Hidden children are skipped, so row indexes in the tests count only shown rows.
            if (t.gameObject.activeSelf)
            {
                rows.Add(t.gameObject);
            }
        }
        return rows;
    }

    static string Titles(List<GameObject> rows)
    {
        // Joins each row's Title label with commas, for example "VIP1,VIP3".
        return string.Join(",", rows.ConvertAll(r => Text(r, "Title")));
    }

    [Fact]
    public void FlashGiftWindowSortsVipRowsClaimableNotReachedTaken()
    {
        Boot("vip_level=3", "source=FC");
        int today = Today(DateTime.Now);
        // Storing today's value in the tier-2 slot marks VIP2 as taken today.
        M.SetMissionData((int)EMissionDataId.EMD_FlashVipDailyGift2, today);
        GameObject ui = Open(UIInfo.FlashDaTingUI);

        List<GameObject> rows = Rows(ui, "GiftPanel/ScrollView/Grid");
        // With VIP level 3, reached and unclaimed VIP1 and VIP3 come first, unreached VIP4 to VIP6
        // next, and the taken VIP2 last.
        Assert.Equal("VIP1,VIP3,VIP4,VIP5,VIP6,VIP2", Titles(rows));
        Assert.True(On(rows[0], "TakeBtn"));
        Assert.True(On(rows[2], "NoVipTip") && !On(rows[2], "LinkBtn"));
        Assert.True(On(rows[5], "ImgTaken") && !On(rows[5], "TakeBtn"));
        List<GameObject> gifts = Rows(rows[0], "Rewards");
        Assert.Equal(2, gifts.Count);
        Assert.Equal("item_20000001", gifts[0].GetComponent<UISprite>().spriteName);
        Assert.Equal("10", Text(gifts[0], "Count"));
        Assert.True(On(ui, "Tabs/VipTab/RedPoint") && On(ui, "Tabs/VipTab/Active"));

        // The claim reply marks tier 1 and fires the update event: the row sinks to the taken ones.
        M.SetMissionData((int)EMissionDataId.EMD_FlashVipDailyGift1, today);
        // The next assertion checks the order after this event, on the same window object.
        CEventManager.Instance.FireEvent<int>(EEventType.Event_UpdteFlashDaTing, 1);
        Assert.Equal("VIP3,VIP4,VIP5,VIP6,VIP1,VIP2", Titles(Rows(ui, "GiftPanel/ScrollView/Grid")));
    }

    [Fact]
    public void SuperVipWindowShowsContactByRecharge()
    {
        Boot();
        M.SetMissionData((int)EMissionDataId.EMD_TotalRechargeMoney, 30000);
        GameObject ui = Open(UIInfo.FlashSuperVipUI);
        Assert.True(On(ui, "QQNum") && !On(ui, "QQSecretNum"));

        // 30000 shows QQNum and 29990 hides it, so the switch point lies between the two values.
        M.SetMissionData((int)EMissionDataId.EMD_TotalRechargeMoney, 29990);
        CEventManager.Instance.FireEvent(EEventType.Event_MissionChange);
        Assert.True(!On(ui, "QQNum") && On(ui, "QQSecretNum"));

        // Click returns whether the click was delivered; the window change shows one frame later.
        Assert.True(EngineLoop.Click(ui.transform.Find("Recharge").gameObject));
        EngineLoop.Tick();
        Assert.NotNull(UIManager.GetUIByUIInfo(UIInfo.RechargeUI));
        Assert.Null(UIManager.GetUIByUIInfo(UIInfo.FlashSuperVipUI));
    }

    [Fact]
    public void QQWindowOpensOnNewcomerTabWithRedPointsPerTab()
    {
        Boot();
        P.AttrData.Level = 35;
        // Multiplying by 10000 turns milliseconds into DateTime ticks, so CurServerTime is read as
        // milliseconds from the DateTime zero; the low three digits here hold 1 for today.
        M.SetMissionData((int)EMissionDataId.EMD_QQDaTingDaily, Today(new DateTime(ServerTimeHelper.CurServerTime * 10000)) * 1000 + 1);
        GameObject ui = Open(861);

        List<GameObject> rows = Rows(ui, "GiftPanel/ScrollView/Grid");
        Assert.Equal("新手福利", Titles(rows));
        Assert.True(On(rows[0], "GetBtn"));
        Assert.True(On(ui, "NewHandTag/Active") && !On(ui, "NewHandTag/UnActive"));
        Assert.True(On(ui, "NewHandTag/RedPoint") && On(ui, "LevelTag/RedPoint") && !On(ui, "DailyTag/RedPoint"));

        Assert.True(EngineLoop.Click(ui.transform.Find("LevelTag/UnActive").gameObject));
        rows = Rows(ui, "GiftPanel/ScrollView/Grid");
        Assert.Equal("等级大玩咖 Lv.30,等级大玩咖 Lv.40,等级大玩咖 Lv.60", Titles(rows));
        Assert.True(On(rows[0], "GetBtn") && On(rows[1], "NotReached"));

        // A claim on another tab leaves the list; one on the shown tab refreshes it.
        M.SetMissionFlag((int)EMissionFlagId.EMF_QQDaTingLevel30, true);
        // The int argument is a reward row id: 1 is the newcomer row and 21 is the Lv.30 row,
        // matching state(1) and state(21) in the next test.
        CEventManager.Instance.FireEvent<int>(EEventType.Event_QQDaTingRewardInit, 1);
        Assert.True(On(Rows(ui, "GiftPanel/ScrollView/Grid")[0], "GetBtn"));
        CEventManager.Instance.FireEvent<int>(EEventType.Event_QQDaTingRewardInit, 21);
        rows = Rows(ui, "GiftPanel/ScrollView/Grid");
        Assert.True(On(rows[0], "Taken") && !On(rows[0], "GetBtn"));
    }

    [Fact]
    public void QQRewardStatesForNewcomerDailyAndLevelRows()
    {
        Boot();
        QQGameData qq = P.QQGameData;
        // Traced below, 0 means not reached, 1 claimable and 2 taken.
        Func<int, int> state = id => qq.CheckGetQQDaTingReward(FB_QQDaTingRewardProvider.Instance.GetDataById(id));
        Assert.Equal(1, state(1));
        M.SetMissionFlag((int)EMissionFlagId.EMF_QQDaTingNewUser, true);
        Assert.Equal(2, state(1));

        int day = Today(new DateTime(ServerTimeHelper.CurServerTime * 10000));
        int daily = (int)EMissionDataId.EMD_QQDaTingDaily;
        // Data stamped yesterday reads as claimable whatever its low digits; today's stamp with
        // low part 2 reads taken, and with low part 0 claimable.
        M.SetMissionData(daily, (day - 1) * 1000 + 4);
        Assert.Equal(1, state(11));
        M.SetMissionData(daily, day * 1000 + 2);
        Assert.Equal(2, state(11));
        M.SetMissionData(daily, day * 1000);
        Assert.Equal(1, state(11));

        P.AttrData.Level = 35;
        // At level 35, row 22 is not reached while row 21 is claimable until its flag is set.
        Assert.Equal(0, state(22));
        Assert.Equal(1, state(21));
        M.SetMissionFlag((int)EMissionFlagId.EMF_QQDaTingLevel30, true);
        Assert.Equal(2, state(21));
    }

    [Fact]
    public void DaWanKaRedPointByRewardTypeAndRebateStates()
    {
        Boot();
        QQGameData qq = P.QQGameData;
        qq.UpdateQQGameUserInfo(new GC_SendQQGameUserInfo_Ret { Level = 3 });
        // Row 3 is a level-3 Once reward: its Type, not its Level, puts it under Once.
        M.SetMissionFlag((int)EMissionFlagId.EMF_QQDaWanKaOnce1, true);
        Assert.True(qq.CheckDaWanKaRedPiont((int)EQQDaWanKaRewardType.Once));
        M.SetMissionFlag((int)EMissionFlagId.EMF_QQDaWanKaOnce3, true);
        // Once2 is never set, yet the point clears once Once3 is set, so row 2 is not counted
        // under Once here.
        Assert.False(qq.CheckDaWanKaRedPiont((int)EQQDaWanKaRewardType.Once));

        FB_QQDaWanKaReward level1 = FB_QQDaWanKaRewardProvider.Instance.GetDataById(1);
        M.SetMissionData((int)EMissionDataId.EMD_QQDaWanKaTotalDiscountYuanBaoCount, 5);
        // Fetched 2 of a total of 5 reads claimable; fetched 5 reads taken.
        M.SetMissionData((int)EMissionDataId.EMD_QQDaWanKaFetchedLevel1, 2);
        Assert.Equal(1, qq.CheckGetDaWanKaDiscountYuanBaoReward(level1));
        M.SetMissionData((int)EMissionDataId.EMD_QQDaWanKaFetchedLevel1, 5);
        Assert.Equal(2, qq.CheckGetDaWanKaDiscountYuanBaoReward(level1));
    }

    static void Run(Func<bool> until)
    {
        // At most 1500 frames with a 2 ms sleep each; it returns without failing, so the assertion
        // after each call catches a timeout.
        for (int i = 0; i < 1500 && !until(); i++)
        {
            EngineLoop.Tick();
            Thread.Sleep(2);
        }
    }

    [Fact]
    public void MembershipRequestThroughTheServerOncePerMinute()
    {
        Boot("ly=qq");
        // Next(9000) yields 0 to 8999, so the port falls from 41000 to 49999.
        int port = 41000 + new System.Random().Next(9000);
        using (GameServerStub server = GameServerStub.Start(port))
        {
            NetworkSystem net = NetworkSystem.Instance;
            net.ConnectServer("127.0.0.1", port);
            Run(() => net.IsConnected);
            net.IsSendLogin = true;
            net.SendMessage(new Msg_CS_Ask_Login { strAccount = "alice" });
            // The wait below ends when the role's level 120 reaches the player data, which shows
            // the role was selected.
            net.SelectRole("Amber", 10002, 120);
            Run(() => P.AttrData.Level == 120);
            QQGameData qq = P.QQGameData;
            qq.RequestDaWanKaInfo();
            // A nonzero RequestDaWanKaTime marks the first request as sent.
            Run(() => qq.RequestDaWanKaTime > 0);
            Assert.Equal(3, qq.QQDataWanKaInfo.Level);
            Assert.Equal(8, qq.GetDaWanKaDiscount());

            // The stub's world is changed under its SyncRoot lock, the object the stub exposes for
            // synchronization.
            lock (server.World.SyncRoot)
            {
                server.World.FindCharacter(10002).QQ.Level = 4;
            }
            qq.RequestDaWanKaInfo();
            int frame = EngineLoop.Frame + 100;
            // After 100 frames the level is still 3, so a second request within a minute gets no
            // new answer.
            Run(() => EngineLoop.Frame > frame);
            Assert.Equal(3, qq.QQDataWanKaInfo.Level);
            // Moving the last request time back by 60 * 1000 ms lets the next request pass the
            // one-minute limit and bring back level 4.
            qq.RequestDaWanKaTime -= 60 * 1000;
            qq.RequestDaWanKaInfo();
            Run(() => qq.QQDataWanKaInfo.Level == 4);
            Assert.Equal(4, qq.QQDataWanKaInfo.Level);
            // Resets the client connection before the using block disposes the stub.
            net.Reset(true);
        }
    }

    [Fact]
    public void ResonanceWindowLayoutsByInlayLevel()
    {
        Boot();
        // Total inlay level 20 + 30 = 50 is below the first threshold of 100, so no resonance is
        // active and NewAttr sits at -180.
        P.InlayData.GemLevels = new List<int> { 20, 30 };
        GameObject ui = Open(UIInfo.DiaGongZhenAttr);
        Assert.Equal("宝石共鸣未激活", Text(ui, "OldAttr/TopLabel"));
        Assert.Equal("当前镶嵌总等级+50", Text(ui, "OldAttr/Attr1"));
        Assert.False(On(ui, "OldAttr/Attr2") || On(ui, "OldAttr/RealLabel"));
        Assert.Equal(-180f, ui.transform.Find("NewAttr").localPosition.y);
        Assert.Equal("共鸣需镶嵌总等级+100", Text(ui, "NewAttr/TopLabel"));
        Assert.Equal("攻击加成+1%", Text(ui, "NewAttr/Attr1"));
        UIManager.CloseUI(UIInfo.DiaGongZhenAttr);

        // 100 + 50 = 150 activates the 100 tier; the extra Attr3 row pushes NewAttr down to -260.
        P.InlayData.GemLevels = new List<int> { 100, 50 };
        ui = Open(UIInfo.DiaGongZhenAttr);
        Assert.Equal("共鸣需镶嵌总等级+100", Text(ui, "OldAttr/TopLabel"));
        Assert.Equal("当前镶嵌总等级+150", Text(ui, "OldAttr/RealLabel"));
        Assert.True(On(ui, "NewAttr") && On(ui, "OldAttr/Attr3"));
        Assert.Equal(-260f, ui.transform.Find("NewAttr").localPosition.y);
        Assert.Equal("攻击加成+2.5%", Text(ui, "NewAttr/Attr1"));
        UIManager.CloseUI(UIInfo.DiaGongZhenAttr);

        // At 300 + 20 = 320 the 300 tier is shown and NewAttr is hidden.
        P.InlayData.GemLevels = new List<int> { 300, 20 };
        ui = Open(UIInfo.DiaGongZhenAttr);
        Assert.Equal("共鸣需镶嵌总等级+300", Text(ui, "OldAttr/TopLabel"));
        Assert.Equal("防御加成+2.5%", Text(ui, "OldAttr/Attr3"));
        Assert.False(On(ui, "NewAttr"));
    }

    static GuShenEquip Equip(int[] ids, int[] values)
    {
        return new GuShenEquip { AttrIds = new List<int>(ids), AttrValues = new List<int>(values) };
    }

    [Fact]
    public void GodAttributeRowsInFixedOrderWithMinusFor55()
    {
        Boot();
        P.GuShenData.EquipList = new List<GuShenEquip>
        {
            Equip(new[] { 55, 3, 31 }, new[] { 300, 5, 2 }),
            Equip(new[] { 245, 0, 3 }, new[] { 150, 4, 6 }),
        };
        GameObject ui = Open(UIInfo.GuShenAttrSource);
        List<GameObject> rows = Rows(ui, "ScrollView/Grid");
        // Values with the same id add up across equips, for example id 3 gives 5 + 6 = 11; percent
        // rows divide by 100, so 300 shows as 3%, and id 55 prints with a minus.
        Assert.Equal(new[] { "吸血 [5FFFB9]+1.5%", "生命 [5FFFB9]+4", "基础属性 [5FFFB9]+2", "命中 [5FFFB9]+11", "受到伤害 [5FFFB9]-3%" },
            rows.ConvertAll(r => r.GetComponent<UILabel>().text).ToArray());
    }

    [Fact]
    public void TreasureBowlRedPointsAndWarehouseSlot()
    {
        Boot();
        JuBaoData bowl = new JuBaoData();
        // A new JuBaoData holds no activity data, so neither red point shows.
        Assert.False(bowl.IsPenRedPoint() || bowl.IsFuDaiRedPoint());

        SMDJuBaoFuDaiUnit unit = new SMDJuBaoFuDaiUnit { RewardList = new List<int> { 1 }, RechargeList = new List<int> { 1, 2 } };
        bowl.InitJuBaoPenData(new SMDJuBaoFuDaiData { ActivityId = 1 }, unit);
        // One claimed reward against two recharge entries leaves a reward to claim, so the pen
        // point shows.
        Assert.True(bowl.IsPenRedPoint());
        Assert.False(bowl.IsFuDaiRedPoint());

        SMDJuBaoFuDaiLotteryData bag = new SMDJuBaoFuDaiLotteryData { RewardList = new List<int> { 1 }, Recharge = 2, DrawTimes = 2 };
        bag.Bag.Add(new SMDLotteryPrizeItem { ItemId = 501 });
        bag.Bag.Add(new SMDLotteryPrizeItem { ItemId = 502 });
        bowl.InitFuDaiData(bag, null);
        Assert.False(bowl.IsFuDaiRedPoint());
        // Returns the item's position in the bag list, 502 sitting second, and -1 for an id not in
        // the bag.
        Assert.Equal(1, bowl.GetWarehouseIndex(502));
        Assert.Equal(-1, bowl.GetWarehouseIndex(999));

        // A new activity without personal data clears the claimed and recharged lists.
        bowl.InitJuBaoPenData(new SMDJuBaoFuDaiData { ActivityId = 2 }, null);
        Assert.False(bowl.IsPenRedPoint());
    }

    [Fact]
    public void WarPetRateByTacticalLevel()
    {
        Boot();
        AnalyzeLogic logic = GameManager.gameManager.AnalyzeManager.GetLogic(Games.GlobeDefine.EAnalyzeLogiceId.ID_WarPet);
        FB_StrengthenBase goal = FB_StrengthenBaseProvider.Instance.GetDataById(2);
        string[] rates = new string[3];
        int[] levels = { 0, 8, 9 };
        for (int i = 0; i < 3; i++)
        {
            P.WarPetData.SetTacticalLevel(levels[i]);
            rates[i] = logic.GetCurRate(goal);
        }
        // Tactical levels 0 and 8 both give 0 of 4 and level 9 gives 1, so the first step lies at
        // 9.
        Assert.Equal(new[] { "0/4", "0/4", "1/4" }, rates);
        // GetCurRate keeps the goal it was given as CurStrengthenBaseData.
        Assert.Same(goal, logic.CurStrengthenBaseData);
    }
}
