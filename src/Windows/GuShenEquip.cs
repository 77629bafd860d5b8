using System.Collections.Generic;
using ProtoBuf;

/// <summary>
/// 一件已穿戴的古神装备及其属性（属性id与数值一一对应）
/// </summary>
[ProtoContract]
public class GuShenEquip
{
    [ProtoMember(1)]
    public int ItemId;

    [ProtoMember(2)]
    public List<int> AttrIds = new List<int>();

    [ProtoMember(3)]
    public List<int> AttrValues = new List<int>();
}
