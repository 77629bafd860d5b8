/*
 * Protobuf contract with no fields, used as the element type of SMDJuBaoFuDaiData.BonusList.
 */
using ProtoBuf;

[ProtoContract]
public class SMDJuBaoFuDaiBonus
{
}
