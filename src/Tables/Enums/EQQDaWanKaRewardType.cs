/// <summary>
/// Two reward kinds, Once = 1 and Weekly = 2. The kind decides how a reward row's Flag value is
/// read.
/// </summary>
public enum EQQDaWanKaRewardType
{
    Once = 1,
    Weekly = 2,
}
