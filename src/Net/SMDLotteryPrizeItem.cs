using ProtoBuf;

/// <summary>
/// An item in the lottery bag.
/// </summary>
[ProtoContract]
public class SMDLotteryPrizeItem
{
    [ProtoMember(1)]
    public int ItemId;
}
