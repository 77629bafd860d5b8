/*
 * Protobuf contract for an activity record: its id, a YuanBaoPool amount and a bonus list that is
 * initialised empty rather than null.
 */
using System.Collections.Generic;
using ProtoBuf;

[ProtoContract]
public class SMDJuBaoFuDaiData
{
    [ProtoMember(1)]
    public int ActivityId;

    [ProtoMember(2)]
    public int YuanBaoPool;

    [ProtoMember(3)]
    public List<SMDJuBaoFuDaiBonus> BonusList = new List<SMDJuBaoFuDaiBonus>();
}
