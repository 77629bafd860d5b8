/*
 * Currency entry. ApplyMoney casts Type to MONEYTYPE and sets Count as the amount.
 */
using ProtoBuf;

[ProtoContract]
public class SMDMoney
{
    [ProtoMember(1)]
    public int Type;

    [ProtoMember(2)]
    public int Count;
}
