/*
 * Protobuf reply to clearing a copy scene cooldown: a result code, the scene id, and updated
 * mission data and money lists, which start empty.
 */
using System.Collections.Generic;
using ProtoBuf;

[ProtoContract]
public class GC_ClearCopySceneCD_Ret : PacketBase
{
    [ProtoMember(1)]
    public int Result;

    [ProtoMember(2)]
    public int CopySceneId;

    [ProtoMember(3)]
    public List<SMDMissionData> MissionData = new List<SMDMissionData>();

    [ProtoMember(4)]
    public List<SMDMoney> Money = new List<SMDMoney>();
}
