/*
 * Protobuf request with no fields; the message type alone carries it.
 */
using ProtoBuf;

[ProtoContract]
public class CG_RequestQQGameUserInfo_Ask : PacketBase
{
}
