/// <summary>
/// Names the DataInstance store for once and weekly reward rows and adds no members.
/// </summary>
public class FB_QQDaWanKaRewardProvider : DataInstance<FB_QQDaWanKaReward> { }
