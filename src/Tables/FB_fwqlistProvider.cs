/// <summary>
/// Names the DataInstance store for server list rows and adds no members.
/// </summary>
public class FB_fwqlistProvider : DataInstance<FB_fwqlist> { }
