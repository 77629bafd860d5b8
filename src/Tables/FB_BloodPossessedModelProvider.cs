/// <summary>
/// Names the DataInstance store for possessed-model rows and adds no members.
/// </summary>
public class FB_BloodPossessedModelProvider : DataInstance<FB_BloodPossessedModel> { }
