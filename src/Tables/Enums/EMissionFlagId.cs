/// <summary>
/// Flag ids in blocks starting at 1301, 1311 and 1401; 1312 has no name.
/// </summary>
public enum EMissionFlagId
{
    EMF_QQDaTingNewUser = 1301,
    EMF_QQDaTingLevel30 = 1302,
    EMF_QQDaTingLevel40 = 1303,
    EMF_QQDaTingLevel60 = 1304,

    EMF_QQDaWanKaOnce1 = 1311,
    EMF_QQDaWanKaOnce3 = 1313,

    EMF_FlashCentterLoginReward = 1401,
    MF_FlashBindMobileReward = 1402,
    MF_FlashRealNameeReward = 1403,
}
