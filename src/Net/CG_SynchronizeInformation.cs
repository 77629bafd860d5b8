/*
 * Protobuf message that sends the client version, model information and device information as
 * string fields 1 to 3.
 */
using ProtoBuf;

namespace Shark
{
    [ProtoContract]
    public class CG_SynchronizeInformation : PacketBase
    {
        [ProtoMember(1)]
        public string ClientVersion;

        [ProtoMember(2)]
        public string ModelInformation;

        [ProtoMember(3)]
        public string DeviceInformation;
    }
}
