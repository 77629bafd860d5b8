// Stand-in for the game's server side: the reward claims and the cooldown clear, checked against the game's tables.
using System;
using System.Collections.Generic;
using System.IO;
using Shark;

public class ServerRules
{
    public const int ClearCDCost = 50;

    private readonly DataInstance<FB_FlashDaTingReward> m_Flash = new DataInstance<FB_FlashDaTingReward>();
    private readonly DataInstance<FB_QQDaTingReward> m_QQ = new DataInstance<FB_QQDaTingReward>();
    private readonly DataInstance<FB_CopySceneLimit> m_CopyScene = new DataInstance<FB_CopySceneLimit>();

    public ServerRules(string tableDir)
    {
        m_Flash.Load(Read(tableDir, "FlashDaTingReward"));
        m_QQ.Load(Read(tableDir, "QQDaTingReward"));
        m_CopyScene.Load(Read(tableDir, "CopySceneLimit"));
    }

    private static string Read(string dir, string name)
    {
        string path = Path.Combine(dir ?? "", name + ".txt");
        return File.Exists(path) ? File.ReadAllText(path) : "";
    }

    // Result 1: no such row, 2: already claimed. A VIP tier keeps today's YYMMDD in mission data 2901 + tier - 1.
    public GC_FlashDaTingReward_Ret ClaimFlash(ServerCharacter c, int id)
    {
        GC_FlashDaTingReward_Ret ret = new GC_FlashDaTingReward_Ret();
        ret.Id = id;
        FB_FlashDaTingReward row = m_Flash.GetDataById(id);
        if (row == null)
        {
            ret.Result = 1;
            return ret;
        }
        EFlashFuliType type = (EFlashFuliType)row.Type;
        if (type == EFlashFuliType.VipDailyGift)
        {
            int dataId = (int)EMissionDataId.EMD_FlashVipDailyGift1 + row.Param - 1;
            int today = ServerClock.TodayYYMMDD();
            int last;
            c.Data.TryGetValue(dataId, out last);
            if (last >= today)
            {
                ret.Result = 2;
                return ret;
            }
            c.Data[dataId] = today;
            ret.MissionData = c.DataEntries(dataId);
            return ret;
        }
        EMissionFlagId flag;
        if (type == EFlashFuliType.LobbyLogin)
        {
            flag = EMissionFlagId.EMF_FlashCentterLoginReward;
        }
        else if (type == EFlashFuliType.BindMobile)
        {
            flag = EMissionFlagId.MF_FlashBindMobileReward;
        }
        else if (type == EFlashFuliType.RealNameAuth)
        {
            flag = EMissionFlagId.MF_FlashRealNameeReward;
        }
        else
        {
            ret.Result = 1;
            return ret;
        }
        ret.Result = SetFlag(c, (int)flag, ret.MissionFlags);
        return ret;
    }

    // Result 1: no such row, 2: already claimed, 3: level too low. Daily keeps day * 1000 + count.
    public GC_QQDaTingReward_Ret ClaimQQ(ServerCharacter c, int id)
    {
        GC_QQDaTingReward_Ret ret = new GC_QQDaTingReward_Ret();
        ret.Id = id;
        FB_QQDaTingReward row = m_QQ.GetDataById(id);
        if (row == null)
        {
            ret.Result = 1;
            return ret;
        }
        if (row.Type == (int)QQDaTingUI.TabType.NewHand)
        {
            ret.Result = SetFlag(c, (int)EMissionFlagId.EMF_QQDaTingNewUser, ret.MissionFlags);
            return ret;
        }
        if (row.Type == (int)QQDaTingUI.TabType.Daily)
        {
            int dataId = (int)EMissionDataId.EMD_QQDaTingDaily;
            int today = ServerClock.TodayYYMMDD();
            int value;
            c.Data.TryGetValue(dataId, out value);
            if (value / 1000 >= today && value % 1000 > 0)
            {
                ret.Result = 2;
                return ret;
            }
            c.Data[dataId] = today * 1000 + 1;
            ret.MissionData = c.DataEntries(dataId);
            return ret;
        }
        if (row.Param > 0 && row.Param > c.Level)
        {
            ret.Result = 3;
            return ret;
        }
        ret.Result = SetFlag(c, row.Flag, ret.MissionFlags);
        return ret;
    }

    // Result 1: no cooldown there, 2: not enough money.
    public GC_ClearCopySceneCD_Ret ClearCopySceneCD(ServerCharacter c, int copySceneId)
    {
        GC_ClearCopySceneCD_Ret ret = new GC_ClearCopySceneCD_Ret();
        ret.CopySceneId = copySceneId;
        FB_CopySceneLimit row = m_CopyScene.GetDataById(copySceneId);
        int money = (int)MONEYTYPE.MONEYTYPE_BindYuanBao;
        if (row == null || row.CoolDownTimeMDID == -1 || !InCoolDown(c, row))
        {
            ret.Result = 1;
        }
        else if (c.GetMoney(money) < ClearCDCost)
        {
            ret.Result = 2;
        }
        else
        {
            c.Money[money] = c.GetMoney(money) - ClearCDCost;
            c.Data[row.CoolDownTimeMDID] = 0;
            ret.MissionData = c.DataEntries(row.CoolDownTimeMDID);
        }
        ret.Money = c.MoneyEntries();
        return ret;
    }

    // As GameManager.IsCopySceneCD: the last entry is MMDDhhmmss of this year, 0 = never entered.
    private static bool InCoolDown(ServerCharacter c, FB_CopySceneLimit row)
    {
        int t;
        if (!c.Data.TryGetValue(row.CoolDownTimeMDID, out t) || t == 0)
        {
            return false;
        }
        DateTime now = DateTime.Now;
        DateTime pre = new DateTime(now.Year, t / 100000000, t % 100000000 / 1000000, t % 1000000 / 10000, t % 10000 / 100, t % 100);
        return now.Subtract(pre).Duration().TotalSeconds < row.CoolDownTime;
    }

    private static int SetFlag(ServerCharacter c, int flag, List<int> changed)
    {
        if (!c.Flags.Add(flag))
        {
            return 2;
        }
        changed.Add(flag);
        return 0;
    }
}
