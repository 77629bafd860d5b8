/*
 * Protobuf request carrying a single copy scene id as field 1.
 */
using ProtoBuf;

namespace Shark
{
    [ProtoContract]
    public class CG_ClearCopySceneCD_Ask : PacketBase
    {
        [ProtoMember(1)]
        public int CopySceneId;
    }
}
