/*
 * Protobuf message for one equipment item: an item id plus attribute ids and values that are
 * paired by index.
 */
using System.Collections.Generic;
using ProtoBuf;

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
