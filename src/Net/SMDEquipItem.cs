/*
 * Protobuf contract for an equipment entry that carries only an ItemId, as field 1.
 */
using ProtoBuf;

[ProtoContract]
public class SMDEquipItem
{
    [ProtoMember(1)]
    public int ItemId;
}
