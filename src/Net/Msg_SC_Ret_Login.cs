/*
 * Protobuf login reply: result code, account, server time, and the character list, which starts
 * empty.
 */
using System.Collections.Generic;
using ProtoBuf;

[ProtoContract]
public class Msg_SC_Ret_Login : PacketBase
{
    [ProtoMember(1)]
    public int Result;

    [ProtoMember(2)]
    public string Account;

    [ProtoMember(3)]
    public long ServerTime;

    [ProtoMember(4)]
    public List<CharListUnit> CharList = new List<CharListUnit>();
}
