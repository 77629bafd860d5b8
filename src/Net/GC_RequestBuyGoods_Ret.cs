/*
 * Protobuf purchase reply: result code, goods id and order id string.
 */
using ProtoBuf;

[ProtoContract]
public class GC_RequestBuyGoods_Ret : PacketBase
{
    [ProtoMember(1)]
    public int Result;

    [ProtoMember(2)]
    public int GoodsId;

    [ProtoMember(3)]
    public string OrderId;
}
