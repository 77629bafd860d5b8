/// <summary>
/// Names the DataInstance store for notice rows and adds no members.
/// </summary>
public class FB_gonggaoProvider : DataInstance<FB_gonggao> { }
