/// <summary>
/// Names the DataInstance store for skin rows and adds no members.
/// </summary>
public class FB_PlayerSkinBaseProvider : DataInstance<FB_PlayerSkinBase> { }
