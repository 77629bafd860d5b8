/// <summary>
/// Names the DataInstance store for occupation rows and adds no members.
/// </summary>
public class FB_OccupationBaseProvider : DataInstance<FB_OccupationBase> { }
