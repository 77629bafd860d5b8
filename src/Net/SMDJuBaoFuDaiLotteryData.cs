/*
 * Protobuf contract for a lottery state: reward and prize-pool id lists, recharge amount, number
 * of draws and a bag of prize items. Its lists start empty rather than null.
 */
using System.Collections.Generic;
using ProtoBuf;

[ProtoContract]
public class SMDJuBaoFuDaiLotteryData
{
    [ProtoMember(1)]
    public List<int> RewardList = new List<int>();

    [ProtoMember(2)]
    public List<int> PrizePool = new List<int>();

    [ProtoMember(3)]
    public int Recharge;

    [ProtoMember(4)]
    public int DrawTimes;

    [ProtoMember(5)]
    public List<SMDLotteryPrizeItem> Bag = new List<SMDLotteryPrizeItem>();
}
