namespace Shark
{
    /// <summary>
    /// Mission data ids (int values the server keeps per character). Tables name some of them by
    /// number: FB_CopySceneLimit.CoolDownTimeMDID, FB_QQDaWanKaReward.Flag (weekly rows).
    /// </summary>
    public enum EMissionDataId
    {
        /// <summary>
        /// Total recharge, in tenths of the currency unit.
        /// </summary>
        EMD_TotalRechargeMoney = 101,

        /// <summary>
        /// Idle-hang switches, one bit per Shark.EGuaJiGameSetType.
        /// </summary>
        EMD_GuaJiGameSet = 102,

        /// <summary>
        /// Last entry into a dungeon with a cooldown, packed MMDDhhmmss.
        /// </summary>
        EMD_CopySceneEnterTime_201 = 2001,
        EMD_CopySceneEnterTime_202 = 2002,

        /// <summary>
        /// QQ-hall daily gift: claim day YYMMDD * 1000 + count.
        /// </summary>
        EMD_QQDaTingDaily = 2850,

        EMD_QQDaWanKaTotalDiscountYuanBaoCount = 2851,
        EMD_QQDaWanKaFetchedDiscountYuanBaoCount = 2852,

        /// <summary>
        /// Rebate fetched per DaWanKa level: 2855 + level - 1.
        /// </summary>
        EMD_QQDaWanKaFetchedLevel1 = 2855,
        EMD_QQDaWanKaFetchedLevel2 = 2856,
        EMD_QQDaWanKaFetchedLevel3 = 2857,
        EMD_QQDaWanKaFetchedLevel4 = 2858,

        /// <summary>
        /// DaWanKa weekly rewards: claim day YYMMDD * 1000 + count.
        /// </summary>
        EMD_QQDaWanKaWeeklyReward2 = 2862,
        EMD_QQDaWanKaWeeklyReward4 = 2864,

        /// <summary>
        /// Flash-lobby VIP daily gift: claim day YYMMDD per VIP tier, 2901 + tier - 1.
        /// </summary>
        EMD_FlashVipDailyGift1 = 2901,
        EMD_FlashVipDailyGift2 = 2902,
        EMD_FlashVipDailyGift3 = 2903,
        EMD_FlashVipDailyGift4 = 2904,
        EMD_FlashVipDailyGift5 = 2905,
        EMD_FlashVipDailyGift6 = 2906,
    }
}
