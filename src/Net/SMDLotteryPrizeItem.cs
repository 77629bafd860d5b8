/*
 * Protobuf contract for a lottery prize that carries only its ItemId.
 */
using ProtoBuf;

[ProtoContract]
public class SMDLotteryPrizeItem
{
    [ProtoMember(1)]
    public int ItemId;
}
