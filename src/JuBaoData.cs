/*
 * Keeps client-side state for a treasure-bowl activity and a lucky-bag lottery. InitJuBaoPenData
 * and InitFuDaiData take server message objects and store their counters and list references in
 * private fields, which the properties and getter methods then expose. The red-point checks
 * compare this state against the reward rows of the built-in FB tables. The constructor creates
 * every list empty, so reads made before any Init call find no entries.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Shark;

/// <summary>
/// 聚宝盆数据类
/// </summary>
public class JuBaoData
{
    
    private int m_GlobalMoneyCount;//全服元宝总数
    private int m_SelfMoneyCount;//个人充值数量

    /// <summary>
    /// Both start at -1 and change only through InitFuDaiData or the setters; while both are -1,
    /// the draw comparison in IsFuDaiRedPoint gives false.
    /// </summary>
    private int m_Self128Count = -1;//个人充值数量
    private int m_SelfDrawCount = -1;//个人充值次数

    /// <summary>
    /// Changed only through FuDiaPeize; nothing else in this class reads it.
    /// </summary>
    private int m_FuDaiPrize = -1;//福袋玩法奖池


    private List<int> m_PenGetRewardID;//已领取聚宝盆奖励ID

    private List<int> m_FuDaiRewardIdList;//福袋玩法奖池包含的ID
    private List<SMDLotteryPrizeItem> m_WarehouseItemList;//福袋玩法仓库

    private List<int> m_SelfPayList;

    private List<SMDJuBaoFuDaiBonus> m_GlobalPayList;
    private List<int> m_FuDaiItemList;


    private List<SMDJuBaoFuDaiLotteryRecord> m_Records;



    

    private SMDJuBaoFuDaiData m_GloabalData;
    /// <summary>
    /// 聚宝盆数据
    /// </summary>
    private SMDJuBaoFuDaiUnit m_UserData;
    /// <summary>
    /// 福袋数据
    /// </summary>
    private SMDJuBaoFuDaiLotteryData m_FuDaiData;
    /// <summary>
    /// 个人记录
    /// </summary>
    private List<SMDJuBaoFuDaiLotteryRecord> m_FuDaiInfoData;
    
    
    public List<int> PayList { get { return m_SelfPayList; } set { m_SelfPayList = value; } }
    public List<SMDJuBaoFuDaiBonus> GlobalPayList { get { return m_GlobalPayList; } set { m_GlobalPayList = value; } }
    public int GlobalCount { get { return m_GlobalMoneyCount; } set { m_GlobalMoneyCount = value; } }
    public int Self128Count
    {
        get { return m_Self128Count; }
        set { m_Self128Count = value; }
    }
    public int SelfDrawCount
    {
        get { return m_SelfDrawCount; }
        set { m_SelfDrawCount = value; }
    }
    public int FuDiaPeize
    {
        get { return m_FuDaiPrize; }
        set { m_FuDaiPrize = value; }
    }
    public List<SMDJuBaoFuDaiLotteryRecord> FuDaiRecordsList
    {
        get { return m_Records; }
        set { m_Records = value; }
    }
    public JuBaoData()
    {
        m_GloabalData = new SMDJuBaoFuDaiData();
        m_UserData = new SMDJuBaoFuDaiUnit();
        m_FuDaiData = new SMDJuBaoFuDaiLotteryData();
        m_FuDaiInfoData = new List<SMDJuBaoFuDaiLotteryRecord>();
        m_PenGetRewardID = new List<int>();
        m_FuDaiRewardIdList = new List<int>();
        m_WarehouseItemList = new List<SMDLotteryPrizeItem>();
        m_SelfPayList = new List<int>();
        m_GlobalPayList = new List<SMDJuBaoFuDaiBonus>();
        m_FuDaiItemList = new List<int>();
        m_Records = new List<SMDJuBaoFuDaiLotteryRecord>();

    }

    /// <summary>
    ///获取福袋数据 
    /// </summary>
    public void InitJuBaoPenData(SMDJuBaoFuDaiData data, SMDJuBaoFuDaiUnit vUnit)
    {
        var isDiffActivity = false;

        if (data != null)
        {
            isDiffActivity = !(m_GloabalData.ActivityId == data.ActivityId);

            m_GloabalData = data;
            m_GlobalMoneyCount = data.YuanBaoPool;
            m_GlobalPayList = data.BonusList;
        }

        if (vUnit != null)
        {
            m_UserData = vUnit;
            m_PenGetRewardID = vUnit.RewardList;
            m_SelfPayList = vUnit.RechargeList;
        }
        else
        {
            if (isDiffActivity)
            {
                m_UserData = new SMDJuBaoFuDaiUnit();
                m_PenGetRewardID.Clear();
                m_SelfPayList.Clear();
            }
            LogModule.ErrorLog("===SMDJuBaoFuDaiUnit==is====null=====");
        }
        
        
    }
    /// <summary>
    /// 获取福袋数据
    /// </summary>
    public void InitFuDaiData(SMDJuBaoFuDaiLotteryData data,List<SMDJuBaoFuDaiLotteryRecord> record)
    {
            // Without data, only the record list is replaced, and it is stored exactly as passed,
            // even when null.
            if (data != null)
            {
                m_FuDaiData = data;
                m_FuDaiRewardIdList  = data.RewardList;
                m_FuDaiItemList = data.PrizePool;
                m_Self128Count = data.Recharge;
                m_SelfDrawCount = data.DrawTimes;
                m_WarehouseItemList = data.Bag;
            }
            m_FuDaiInfoData = record;

    }
    /// <summary>
    /// 获取已经领取聚宝盆ID
    /// </summary>
    /// <returns></returns>
    public List<int> PenGetRewardID()
    {
        return m_PenGetRewardID;
    }

    /// <summary>
    /// 福袋玩法奖池ID
    /// </summary>
    /// <returns></returns>
    public List<int> FuDaiRewardID()
    {
        return m_FuDaiRewardIdList;
    }

    /// <summary>
    /// 店家玩法奖池包含的ID
    /// </summary>
    /// <returns></returns>
    public List<int> FuDaiItemList()
    {
        return m_FuDaiItemList;
    }
    /// <summary>
    /// 福袋玩法仓库
    /// </summary>
    /// <returns></returns>
    public List<SMDLotteryPrizeItem> WarehouseItemList()
    {
        return m_WarehouseItemList;
    }
    /// <summary>
    /// 获取红点状态
    /// </summary>
    /// <returns></returns>
    public bool IsPenRedPoint()
    {
        // Red when some treasure-bowl reward row has an ID that is in the pay list but not in the
        // claimed list; returns at the first such row.
        bool bIsRedPoint = false;
        List<FB_SYHJuBaoPenReward> list = FB_SYHJuBaoPenRewardProvider.Instance.ListData;
        for (int i = 0; i < list.Count; i++)
        {
            bool IsGet = PenGetRewardID().Contains(list[i].ID);
            if (IsGet == false)
            {
                bool CanGet = PayList.Contains(list[i].ID);
                if (CanGet)
                {
                    bIsRedPoint = true;
                    return bIsRedPoint;
                }
            }
        }
        return bIsRedPoint;
    }


     /// <summary>
    /// 获取红点状态
    /// </summary>
    /// <returns></returns>
    public bool IsFuDaiRedPoint()
    {
        bool bIsRedPoint = false;
        List<FB_SYHJuBaoFuDaiReward> list = FB_SYHJuBaoFuDaiRewardProvider.Instance.ListData;
        for (int i = 0; i < list.Count; i++)
        {
            bool bIsGet = FuDaiRewardID().Contains(list[i].ID);
            if (bIsGet == false)
            {
                // Fires when the lucky bag's recharge count reaches a reward's required times and
                // that reward is not yet claimed.
                bool bCanGet = Self128Count >= list[i].RechargeTimes;
                if (bCanGet)
                {
                    bIsRedPoint = true;
                    return bIsRedPoint;
                }
            }
        }

        // When no reward is claimable, the red point shows while recharges outnumber draws: 3
        // recharges with 2 draws give true, while 2 with 2 give false.
        bIsRedPoint = Self128Count > m_SelfDrawCount;

        return bIsRedPoint;
    }

    /// <summary>
    /// Returns the index of the first warehouse item with this item ID, or -1 when none matches.
    /// </summary>
    public int GetWarehouseIndex(int itemId)
    {
        int index = -1;
        for (int i = 0; i < m_WarehouseItemList.Count; i++)
        {
            if (m_WarehouseItemList[i].ItemId == itemId)
            {
                index = i;
                break;
            }
        }
        return index;
    }
}
