/*
 * Protobuf reward request carrying a single id as field 1.
 */
using ProtoBuf;

[ProtoContract]
public class CG_FlashDaTingReward_Ask : PacketBase
{
    [ProtoMember(1)]
    public int Id;
}
