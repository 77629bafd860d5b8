using System.Collections.Generic;
using ProtoBuf;

/// <summary>
/// QQ-hall claim result: the flags set and the data changed by the claim.
/// </summary>
[ProtoContract]
public class GC_QQDaTingReward_Ret : PacketBase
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
