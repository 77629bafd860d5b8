using ProtoBuf;

/// <summary>
/// A lucky-bag bonus entry.
/// </summary>
[ProtoContract]
public class SMDJuBaoFuDaiBonus
{
}
