using System.Collections.Generic;
using ProtoBuf;

[ProtoContract]
public class GC_SelectRole_Ret : PacketBase
{
    [ProtoMember(1)]
    public int Result;

    [ProtoMember(2)]
    public long CharGuid;

    [ProtoMember(3)]
    public int Level;

    [ProtoMember(4)]
    public long ServerTime;

    [ProtoMember(5)]
    public List<int> MissionFlags = new List<int>();

    [ProtoMember(6)]
    public List<SMDMissionData> MissionData = new List<SMDMissionData>();

    [ProtoMember(7)]
    public List<SMDMoney> Money = new List<SMDMoney>();
}
