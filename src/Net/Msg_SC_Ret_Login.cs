using System.Collections.Generic;
using ProtoBuf;

/// <summary>
/// Login result: Result 0 is success, then the account's characters on this server.
/// </summary>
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
