using ProtoBuf;

namespace Shark
{
    /// <summary>
    /// Asks the server to open an order for a shop goods id.
    /// </summary>
    [ProtoContract]
    public class CG_RequestBuyGoods_Ask : PacketBase
    {
        [ProtoMember(1)]
        public int GoodsId;
    }
}
