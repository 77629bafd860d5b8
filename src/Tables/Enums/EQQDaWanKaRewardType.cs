/// <summary>
/// QQ DaWanKa reward kinds (FB_QQDaWanKaReward.Type): claimed once (mission flag) or weekly
/// (mission data day*1000+count).
/// </summary>
public enum EQQDaWanKaRewardType
{
    Once = 1,
    Weekly = 2,
}
