/*
 * Protobuf reward reply: a result code, the reward id, and updated mission flags and mission data,
 * whose lists start empty.
 */
using System.Collections.Generic;
using ProtoBuf;

[ProtoContract]
public class GC_FlashDaTingReward_Ret : PacketBase
{
    [ProtoMember(1)]
    public int Result;

    [ProtoMember(2)]
    public int Id;

    [ProtoMember(3)]
    public List<int> MissionFlags = new List<int>();

    [ProtoMember(4)]
    public List<SMDMissionData> MissionData = new List<SMDMissionData>();
}
