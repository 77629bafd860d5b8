// Stand-in for the game's server side: one client connection to one world, answering its messages.
using System;
using System.Net.Sockets;
using System.Threading;
using Shark;

public class ServerSession
{
    private readonly TcpClient m_Client;
    private readonly NetworkStream m_Stream;
    private readonly ServerWorld m_World;
    private readonly ServerRules m_Rules;
    private readonly int m_WorldId;
    private readonly object m_SendLock = new object();
    private ServerAccount m_Account;
    private ServerCharacter m_Character;

    public ServerSession(TcpClient client, ServerWorld world, ServerRules rules, int worldId)
    {
        m_WorldId = worldId;
        m_Client = client;
        m_Stream = client.GetStream();
        m_World = world;
        m_Rules = rules;
    }

    public void Start()
    {
        Thread t = new Thread(Run);
        t.IsBackground = true;
        t.Name = "ServerSession";
        t.Start();
    }

    public void Close()
    {
        m_Client.Dispose();
    }

    private void Run()
    {
        try
        {
            while (true)
            {
                byte[] frame = PacketCodec.ReadFrame(m_Stream);
                if (frame == null)
                {
                    break;
                }
                string name;
                PacketBase msg = PacketCodec.Decode(frame, out name);
                if (msg == null)
                {
                    Console.WriteLine("server: unknown message " + name);
                    continue;
                }
                PacketBase reply;
                lock (m_World.SyncRoot)
                {
                    reply = Handle(msg);
                }
                if (reply != null)
                {
                    Send(reply);
                }
            }
        }
        catch (Exception e)
        {
            Console.WriteLine("server: connection ended: " + e.Message);
        }
        finally
        {
            m_Client.Dispose();
        }
    }

    private void Send(PacketBase msg)
    {
        byte[] frame = PacketCodec.Encode(msg);
        lock (m_SendLock)
        {
            m_Stream.Write(frame, 0, frame.Length);
        }
    }

    private PacketBase Handle(PacketBase msg)
    {
        Msg_CS_Ask_Login login = msg as Msg_CS_Ask_Login;
        if (login != null)
        {
            return Login(login);
        }
        CG_SelectRole_Ask select = msg as CG_SelectRole_Ask;
        if (select != null)
        {
            return SelectRole(select);
        }
        if (m_Character == null)
        {
            Console.WriteLine("server: no character entered for " + msg.GetType().Name);
            return null;
        }
        if (msg is CG_FlashDaTingReward_Ask)
        {
            return m_Rules.ClaimFlash(m_Character, ((CG_FlashDaTingReward_Ask)msg).Id);
        }
        if (msg is CG_QQDaTingReward_Ask)
        {
            return m_Rules.ClaimQQ(m_Character, ((CG_QQDaTingReward_Ask)msg).Id);
        }
        if (msg is CG_ClearCopySceneCD_Ask)
        {
            return m_Rules.ClearCopySceneCD(m_Character, ((CG_ClearCopySceneCD_Ask)msg).CopySceneId);
        }
        if (msg is CG_RequestBuyGoods_Ask)
        {
            int goods = ((CG_RequestBuyGoods_Ask)msg).GoodsId;
            m_Character.Orders.Add(goods);
            GC_RequestBuyGoods_Ret buy = new GC_RequestBuyGoods_Ret();
            buy.GoodsId = goods;
            buy.OrderId = string.Format("{0}-{1}", m_Character.Guid, m_Character.Orders.Count);
            return buy;
        }
        if (msg is CG_SynchronizeInformation)
        {
            GC_SynchronizeInformation_Ret ver = new GC_SynchronizeInformation_Ret();
            ver.ServerVersion = m_World.ClientVersion;
            return ver;
        }
        if (msg is CG_RequestQQGameUserInfo_Ask)
        {
            GC_SendQQGameUserInfo_Ret qq = new GC_SendQQGameUserInfo_Ret();
            qq.Level = m_Character.QQ.Level;
            qq.Score = m_Character.QQ.Score;
            qq.Binding = m_Character.QQ.Binding;
            qq.Discount = m_Character.QQ.Discount;
            return qq;
        }
        Console.WriteLine("server: unhandled " + msg.GetType().Name);
        return null;
    }

    private PacketBase Login(Msg_CS_Ask_Login login)
    {
        Msg_SC_Ret_Login ret = new Msg_SC_Ret_Login();
        ret.Account = login.strAccount;
        ret.ServerTime = ServerClock.NowMs();
        if (string.IsNullOrEmpty(login.strAccount))
        {
            ret.Result = 1;
            return ret;
        }
        m_Account = m_World.GetOrCreate(login.strAccount);
        m_Character = null;
        foreach (ServerCharacter c in m_Account.Characters)
        {
            if (c.ServerId == m_WorldId)
            {
                ret.CharList.Add(c.ToCharListUnit());
            }
        }
        Console.WriteLine(string.Format("server: login {0} ({1} roles)", login.strAccount, ret.CharList.Count));
        return ret;
    }

    private PacketBase SelectRole(CG_SelectRole_Ask select)
    {
        GC_SelectRole_Ret ret = new GC_SelectRole_Ret();
        ret.CharGuid = select.CharGuid;
        ret.ServerTime = ServerClock.NowMs();
        ServerCharacter c = m_World.FindCharacter(select.CharGuid);
        if (m_Account == null || c == null || c.Account != m_Account.Name || c.ServerId != m_WorldId)
        {
            ret.Result = 1;
            return ret;
        }
        if (c.BanUntil > DateTime.Now)
        {
            ret.Result = 2;
            return ret;
        }
        m_Character = c;
        m_Account.LastPlayed = c.Guid;
        ret.Level = c.Level;
        ret.MissionFlags.AddRange(c.Flags);
        ret.MissionData = c.DataEntries();
        ret.Money = c.MoneyEntries();
        ret.GemLevels = c.GemLevels;
        ret.GuShenEquips = c.GuShen;
        ret.TacticalLevel = c.TacticalLevel;
        ret.JuBaoPen = c.JuBaoPen;
        ret.JuBaoUnit = c.JuBaoUnit;
        ret.FuDai = c.FuDai;
        Console.WriteLine(string.Format("server: {0} enters as {1}", m_Account.Name, c.Name));
        return ret;
    }
}
