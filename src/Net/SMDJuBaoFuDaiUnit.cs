/*
 * Protobuf contract holding two int lists, RewardList and RechargeList. Both start empty rather
 * than null.
 */
using System.Collections.Generic;
using ProtoBuf;

[ProtoContract]
public class SMDJuBaoFuDaiUnit
{
    [ProtoMember(1)]
    public List<int> RewardList = new List<int>();

    [ProtoMember(2)]
    public List<int> RechargeList = new List<int>();
}
