using ProtoBuf;

namespace Shark
{
    /// <summary>
    /// Asks to clear a dungeon's entry cooldown for bound currency.
    /// </summary>
    [ProtoContract]
    public class CG_ClearCopySceneCD_Ask : PacketBase
    {
        [ProtoMember(1)]
        public int CopySceneId;
    }
}
