/// <summary>
/// Names the DataInstance store for role attribute rows and adds no members.
/// </summary>
public class FB_RoleBaseAttrProvider : DataInstance<FB_RoleBaseAttr> { }
