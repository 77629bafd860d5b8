/// <summary>
/// Names the DataInstance store for activity show rows and adds no members.
/// </summary>
public class FB_ActivityShowBaseProvider : DataInstance<FB_ActivityShowBase> { }
