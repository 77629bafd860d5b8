/*
 * Protobuf entry for one character in a login character list. It carries identity, class, sex,
 * level, ban time, yuan shen level, combat power, avatar parts and equipment. The Equip list
 * starts empty rather than null.
 */
using System.Collections.Generic;
using ProtoBuf;

[ProtoContract]
public class CharListUnit
{
    [ProtoMember(1)]
    public long CharGuid;

    [ProtoMember(2)]
    public string CharName;

    [ProtoMember(3)]
    public int CharMenPai;

    [ProtoMember(4)]
    public int CharSex;

    [ProtoMember(5)]
    public int CharLvl;

    [ProtoMember(6)]
    public long BanTime;

    [ProtoMember(7)]
    public int YuanShenLevel;

    [ProtoMember(8)]
    public long CharCombatPower;

    [ProtoMember(9)]
    public int AvatarHair;

    [ProtoMember(10)]
    public int AvatarCloth;

    [ProtoMember(11)]
    public int AvatarWeapon;

    [ProtoMember(12)]
    public int ActivityAvatarId;

    [ProtoMember(13)]
    public List<SMDEquipItem> Equip = new List<SMDEquipItem>();
}
