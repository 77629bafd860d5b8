/*
 * Protobuf reply to role selection: result, chosen guid, level and server time. It then carries
 * mission flags and data, money, gem levels, GuShen equipment, tactical level and JuBao and FuDai
 * records as fields 5 to 14. List fields start empty, and the three single JuBao/FuDai objects
 * start null.
 */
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

    [ProtoMember(8)]
    public List<int> GemLevels = new List<int>();

    [ProtoMember(9)]
    public List<GuShenEquip> GuShenEquips = new List<GuShenEquip>();

    [ProtoMember(10)]
    public int TacticalLevel;

    [ProtoMember(11)]
    public SMDJuBaoFuDaiData JuBaoPen;

    [ProtoMember(12)]
    public SMDJuBaoFuDaiUnit JuBaoUnit;

    [ProtoMember(13)]
    public SMDJuBaoFuDaiLotteryData FuDai;

    [ProtoMember(14)]
    public List<SMDJuBaoFuDaiLotteryRecord> FuDaiRecords = new List<SMDJuBaoFuDaiLotteryRecord>();
}
