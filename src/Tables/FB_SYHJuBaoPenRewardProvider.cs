/// <summary>
/// Names the DataInstance store for these reward rows and adds no members.
/// </summary>
public class FB_SYHJuBaoPenRewardProvider : DataInstance<FB_SYHJuBaoPenReward> { }
