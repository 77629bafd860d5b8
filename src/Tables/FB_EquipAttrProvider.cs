/// <summary>
/// Names the DataInstance store for equipment attribute rows and adds no members.
/// </summary>
public class FB_EquipAttrProvider : DataInstance<FB_EquipAttr> { }
