using ProtoBuf;

/// <summary>
/// Claims a QQ-hall gift row (FB_QQDaTingReward id).
/// </summary>
[ProtoContract]
public class CG_QQDaTingReward_Ask : PacketBase
{
    [ProtoMember(1)]
    public int Id;
}
