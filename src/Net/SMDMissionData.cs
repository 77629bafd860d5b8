/*
 * Id–value pair. ApplyMissions passes each one to Missions.SetMissionData.
 */
using ProtoBuf;

[ProtoContract]
public class SMDMissionData
{
    [ProtoMember(1)]
    public int Id;

    [ProtoMember(2)]
    public int Value;
}
