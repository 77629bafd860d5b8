/*
 * Ids of stored mission data values, grouped in numbered blocks. Within a run, ids differ by one:
 * the sixth daily gift id is 2901 + 6 - 1 = 2906. The two weekly reward ids, 2862 and 2864, skip
 * the numbers between them.
 */
namespace Shark
{
    // Claim days are packed YYMMDD * 1000 + count; per-level and per-tier ids are the first id + n - 1.
    public enum EMissionDataId
    {
        EMD_TotalRechargeMoney = 101,

        EMD_GuaJiGameSet = 102,

        EMD_CopySceneEnterTime_201 = 2001,
        EMD_CopySceneEnterTime_202 = 2002,

        EMD_QQDaTingDaily = 2850,

        EMD_QQDaWanKaTotalDiscountYuanBaoCount = 2851,
        EMD_QQDaWanKaFetchedDiscountYuanBaoCount = 2852,

        EMD_QQDaWanKaFetchedLevel1 = 2855,
        EMD_QQDaWanKaFetchedLevel2 = 2856,
        EMD_QQDaWanKaFetchedLevel3 = 2857,
        EMD_QQDaWanKaFetchedLevel4 = 2858,

        EMD_QQDaWanKaWeeklyReward2 = 2862,
        EMD_QQDaWanKaWeeklyReward4 = 2864,

        EMD_FlashVipDailyGift1 = 2901,
        EMD_FlashVipDailyGift2 = 2902,
        EMD_FlashVipDailyGift3 = 2903,
        EMD_FlashVipDailyGift4 = 2904,
        EMD_FlashVipDailyGift5 = 2905,
        EMD_FlashVipDailyGift6 = 2906,
    }
}
