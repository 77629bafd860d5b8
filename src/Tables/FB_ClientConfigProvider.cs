/// <summary>
/// Names the DataInstance store for client config rows and adds no members.
/// </summary>
public class FB_ClientConfigProvider : DataInstance<FB_ClientConfig> { }
