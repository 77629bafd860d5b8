// Stand-in for the game's server side: the accounts and their characters, seeded from seed.txt and kept in memory.
using System;
using System.Collections.Generic;
using System.Globalization;
using LitJson;

public class ServerWorld
{
    private readonly Dictionary<string, ServerAccount> m_Accounts = new Dictionary<string, ServerAccount>();
    private readonly Dictionary<long, ServerCharacter> m_Characters = new Dictionary<long, ServerCharacter>();

    public string ClientVersion = "0";

    public object SyncRoot
    {
        get { return m_Accounts; }
    }

    public void LoadSeed(string text)
    {
        foreach (string raw in text.Split('\n'))
        {
            string line = raw.TrimEnd('\r');
            if (line.Trim().Length == 0 || line.TrimStart().StartsWith("#"))
            {
                continue;
            }
            string[] f = line.Split('\t');
            switch (f[0])
            {
                case "account":
                    GetOrCreate(f[1]);
                    break;
                case "char":
                    AddCharacter(f);
                    break;
                case "flag":
                    Character(f[1]).Flags.Add(Int(f[2]));
                    break;
                case "data":
                    Character(f[1]).Data[Int(f[2])] = Int(f[3]);
                    break;
                case "money":
                    Character(f[1]).Money[Int(f[2])] = long.Parse(f[3], CultureInfo.InvariantCulture);
                    break;
                case "qq":
                    SMDQQGameData qq = Character(f[1]).QQ;
                    qq.Level = Int(f[2]);
                    qq.Score = Int(f[3]);
                    qq.Binding = f[4] == "1";
                    qq.Discount = Int(f[5]);
                    break;
                case "gem":
                    Character(f[1]).GemLevels = Ints(f[2]);
                    break;
                case "gushen":
                    GuShenEquip equip = new GuShenEquip();
                    equip.ItemId = Int(f[2]);
                    equip.AttrIds = Ints(f[3]);
                    equip.AttrValues = Ints(f[4]);
                    Character(f[1]).GuShen.Add(equip);
                    break;
                case "warpet":
                    Character(f[1]).TacticalLevel = Int(f[2]);
                    break;
                case "jubao":
                    ServerCharacter jb = Character(f[1]);
                    jb.JuBaoPen.ActivityId = Int(f[2]);
                    jb.JuBaoPen.YuanBaoPool = Int(f[3]);
                    jb.JuBaoUnit.RewardList = Ints(f[4]);
                    jb.JuBaoUnit.RechargeList = Ints(f[5]);
                    break;
                case "fudai":
                    SMDJuBaoFuDaiLotteryData fd = Character(f[1]).FuDai;
                    fd.RewardList = Ints(f[2]);
                    fd.PrizePool = Ints(f[3]);
                    fd.Recharge = Int(f[4]);
                    fd.DrawTimes = Int(f[5]);
                    foreach (int id in Ints(f[6]))
                    {
                        SMDLotteryPrizeItem item = new SMDLotteryPrizeItem();
                        item.ItemId = id;
                        fd.Bag.Add(item);
                    }
                    break;
                default:
                    throw new FormatException("seed: unknown line " + line);
            }
        }
    }

    private void AddCharacter(string[] f)
    {
        ServerCharacter c = new ServerCharacter();
        c.Account = f[1];
        c.ServerId = Int(f[2]);
        c.Guid = long.Parse(f[3], CultureInfo.InvariantCulture);
        c.Name = f[4];
        c.Level = Int(f[5]);
        c.MenPai = Int(f[6]);
        c.Sex = Int(f[7]);
        c.Hair = Int(f[8]);
        c.Cloth = Int(f[9]);
        c.Weapon = Int(f[10]);
        c.ActivityAvatar = Int(f[11]);
        c.Equip = Ints(f[12]);
        int ban = Int(f[14]);
        if (ban > 0)
        {
            c.BanUntil = DateTime.Now.AddMinutes(ban);
        }
        c.CombatPower = long.Parse(f[15], CultureInfo.InvariantCulture);
        c.YuanShenLevel = Int(f[16]);
        ServerAccount account = GetOrCreate(c.Account);
        account.Characters.Add(c);
        if (f[13] == "1")
        {
            account.LastPlayed = c.Guid;
        }
        m_Characters[c.Guid] = c;
    }

    public ServerAccount GetOrCreate(string name)
    {
        ServerAccount account;
        if (!m_Accounts.TryGetValue(name, out account))
        {
            account = new ServerAccount(name);
            m_Accounts[name] = account;
        }
        return account;
    }

    public ServerCharacter FindCharacter(long guid)
    {
        ServerCharacter c;
        return m_Characters.TryGetValue(guid, out c) ? c : null;
    }

    private ServerCharacter Character(string guid)
    {
        ServerCharacter c = FindCharacter(long.Parse(guid, CultureInfo.InvariantCulture));
        if (c == null)
        {
            throw new FormatException("seed: no character " + guid);
        }
        return c;
    }

    public string RolesJson(string accountName)
    {
        List<OwnedAccount> roles = new List<OwnedAccount>();
        ServerAccount account;
        if (m_Accounts.TryGetValue(accountName ?? "", out account))
        {
            foreach (ServerCharacter c in account.Characters)
            {
                OwnedAccount role = new OwnedAccount();
                role.charName = c.Name;
                role.nLevel = c.Level;
                role.nServerId = c.ServerId;
                role.nMenPai = c.MenPai;
                role.sex = c.Sex;
                role.lCharId = c.Guid;
                roles.Insert(c.Guid == account.LastPlayed ? 0 : roles.Count, role);
            }
        }
        return JsonMapper.ToJson(roles);
    }

    private static int Int(string s)
    {
        return int.Parse(s, CultureInfo.InvariantCulture);
    }

    private static List<int> Ints(string s)
    {
        List<int> list = new List<int>();
        if (s != "-")
        {
            foreach (string id in s.Split(','))
            {
                list.Add(Int(id));
            }
        }
        return list;
    }
}
