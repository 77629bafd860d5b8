using ProtoBuf;

/// <summary>
/// A lucky-bag lottery record entry.
/// </summary>
[ProtoContract]
public class SMDJuBaoFuDaiLotteryRecord
{
}
