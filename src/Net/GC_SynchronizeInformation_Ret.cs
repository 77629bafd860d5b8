/*
 * Protobuf reply to the synchronize message, returning the server version string.
 */
using ProtoBuf;

[ProtoContract]
public class GC_SynchronizeInformation_Ret : PacketBase
{
    [ProtoMember(1)]
    public string ServerVersion;
}
