/// <summary>
/// Names the DataInstance store for reward rows and adds no members.
/// </summary>
public class FB_FlashDaTingRewardProvider : DataInstance<FB_FlashDaTingReward> { }
