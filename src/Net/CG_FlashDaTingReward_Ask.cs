using ProtoBuf;

/// <summary>
/// Claims a Flash-lobby gift row (FB_FlashDaTingReward id).
/// </summary>
[ProtoContract]
public class CG_FlashDaTingReward_Ask : PacketBase
{
    [ProtoMember(1)]
    public int Id;
}
