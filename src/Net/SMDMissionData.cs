using ProtoBuf;

/// <summary>
/// One mission data entry.
/// </summary>
[ProtoContract]
public class SMDMissionData
{
    [ProtoMember(1)]
    public int Id;

    [ProtoMember(2)]
    public int Value;
}
