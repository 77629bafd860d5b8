/// <summary>
/// Names the DataInstance store for character model rows and adds no members.
/// </summary>
public class FB_CharModelProvider : DataInstance<FB_CharModel> { }
