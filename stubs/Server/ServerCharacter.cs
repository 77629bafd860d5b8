// Stand-in for the game's server side: one character and its state as the server keeps it.
using System;
using System.Collections.Generic;

public class ServerCharacter
{
    public string Account;
    public int ServerId;
    public long Guid;
    public string Name;
    public int Level;
    public int MenPai;
    public int Sex;
    public int Hair = -1;
    public int Cloth = -1;
    public int Weapon = -1;
    public int ActivityAvatar;
    public List<int> Equip = new List<int>();
    public DateTime BanUntil = DateTime.MinValue;
    public long CombatPower;
    public int YuanShenLevel;
    public HashSet<int> Flags = new HashSet<int>();
    public Dictionary<int, int> Data = new Dictionary<int, int>();
    public Dictionary<int, long> Money = new Dictionary<int, long>();
    public SMDQQGameData QQ = new SMDQQGameData();
    public List<int> Orders = new List<int>();
    public List<int> GemLevels = new List<int>();
    public List<GuShenEquip> GuShen = new List<GuShenEquip>();
    public int TacticalLevel = 1;
    public SMDJuBaoFuDaiData JuBaoPen = new SMDJuBaoFuDaiData();
    public SMDJuBaoFuDaiUnit JuBaoUnit = new SMDJuBaoFuDaiUnit();
    public SMDJuBaoFuDaiLotteryData FuDai = new SMDJuBaoFuDaiLotteryData();

    public CharListUnit ToCharListUnit()
    {
        CharListUnit unit = new CharListUnit();
        unit.CharGuid = Guid;
        unit.CharName = Name;
        unit.CharMenPai = MenPai;
        unit.CharSex = Sex;
        unit.CharLvl = Level;
        unit.BanTime = BanUntil > DateTime.Now ? ServerClock.ToMs(BanUntil) : 0;
        unit.YuanShenLevel = YuanShenLevel;
        unit.CharCombatPower = CombatPower;
        unit.AvatarHair = Hair;
        unit.AvatarCloth = Cloth;
        unit.AvatarWeapon = Weapon;
        unit.ActivityAvatarId = ActivityAvatar;
        foreach (int id in Equip)
        {
            SMDEquipItem item = new SMDEquipItem();
            item.ItemId = id;
            unit.Equip.Add(item);
        }
        return unit;
    }

    public List<SMDMissionData> DataEntries(params int[] ids)
    {
        List<SMDMissionData> list = new List<SMDMissionData>();
        foreach (KeyValuePair<int, int> pair in Data)
        {
            if (ids.Length == 0 || Array.IndexOf(ids, pair.Key) >= 0)
            {
                SMDMissionData d = new SMDMissionData();
                d.Id = pair.Key;
                d.Value = pair.Value;
                list.Add(d);
            }
        }
        return list;
    }

    public List<SMDMoney> MoneyEntries()
    {
        List<SMDMoney> list = new List<SMDMoney>();
        foreach (KeyValuePair<int, long> pair in Money)
        {
            SMDMoney m = new SMDMoney();
            m.Type = pair.Key;
            m.Count = (int)Math.Min(pair.Value, int.MaxValue);
            list.Add(m);
        }
        return list;
    }

    public long GetMoney(int type)
    {
        long v;
        return Money.TryGetValue(type, out v) ? v : 0;
    }
}
