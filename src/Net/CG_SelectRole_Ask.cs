/*
 * Protobuf role selection request: character guid, name and level as fields 1 to 3.
 */
using ProtoBuf;

[ProtoContract]
public class CG_SelectRole_Ask : PacketBase
{
    [ProtoMember(1)]
    public long CharGuid;

    [ProtoMember(2)]
    public string CharName;

    [ProtoMember(3)]
    public int CharLvl;
}
