/// <summary>
/// Names the DataInstance store for level reward rows and adds no members.
/// </summary>
public class FB_QQDaTingRewardProvider : DataInstance<FB_QQDaTingReward> { }
