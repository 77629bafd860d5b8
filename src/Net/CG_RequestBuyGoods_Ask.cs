/*
 * Protobuf purchase request carrying one goods id as field 1.
 */
using ProtoBuf;

namespace Shark
{
    [ProtoContract]
    public class CG_RequestBuyGoods_Ask : PacketBase
    {
        [ProtoMember(1)]
        public int GoodsId;
    }
}
