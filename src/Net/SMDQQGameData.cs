/*
 * Protobuf contract with four fields: Level, Score, the Binding flag and Discount.
 */
using ProtoBuf;

[ProtoContract]
public class SMDQQGameData
{
    [ProtoMember(1)]
    public int Level;

    [ProtoMember(2)]
    public int Score;

    [ProtoMember(3)]
    public bool Binding;

    [ProtoMember(4)]
    public int Discount;
}
