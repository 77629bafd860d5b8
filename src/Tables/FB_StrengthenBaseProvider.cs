/// <summary>
/// Names the DataInstance store for strengthen rows and adds no members.
/// </summary>
public class FB_StrengthenBaseProvider : DataInstance<FB_StrengthenBase> { }
