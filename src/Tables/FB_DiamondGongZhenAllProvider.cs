/// <summary>
/// Names the DataInstance store for diamond tier rows and adds no members.
/// </summary>
public class FB_DiamondGongZhenAllProvider : DataInstance<FB_DiamondGongZhenAll> { }
