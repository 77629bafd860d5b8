/*
 * Protobuf contract with no fields, so every instance decodes empty.
 */
using ProtoBuf;

[ProtoContract]
public class SMDJuBaoFuDaiLotteryRecord
{
}
