using ProtoBuf;

/// <summary>
/// An equipped item of a listed character.
/// </summary>
[ProtoContract]
public class SMDEquipItem
{
    [ProtoMember(1)]
    public int ItemId;
}
