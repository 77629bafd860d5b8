/// <summary>
/// Names the DataInstance store for create-player rows and adds no members.
/// </summary>
public class FB_CreatePlayerProvider : DataInstance<FB_CreatePlayer> { }
