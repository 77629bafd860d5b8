// Stand-in for the game's server side: the game server on TCP port N and its HTTP side on port N + 1, loopback only.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

public class GameServerStub : IDisposable
{
    private readonly TcpListener m_Listener;
    private readonly CdnHttpServer m_Http;
    private readonly ServerRules m_Rules;
    private readonly List<ServerSession> m_Sessions = new List<ServerSession>();

    public readonly ServerWorld World = new ServerWorld();
    public readonly int Port;

    public static GameServerStub Start(int port, string dataDir = null, string tableDir = null, int serverId = 101)
    {
        GameServerStub stub = new GameServerStub(port, dataDir ?? FindDataDir(), tableDir ?? FindTableDir(), serverId);
        stub.Run();
        return stub;
    }

    private GameServerStub(int port, string dataDir, string tableDir, int serverId)
    {
        Port = port;
        World.ServerId = serverId;
        string seed = Path.Combine(dataDir, "seed.txt");
        if (File.Exists(seed))
        {
            World.LoadSeed(File.ReadAllText(seed));
        }
        m_Rules = new ServerRules(tableDir);
        RegisterMessages();
        m_Listener = new TcpListener(IPAddress.Loopback, port);
        m_Http = new CdnHttpServer(port + 1, Path.Combine(dataDir, "cdn"), World, port);
    }

    private static void RegisterMessages()
    {
        foreach (Type type in typeof(PacketBase).Assembly.GetTypes())
        {
            if (type.GetCustomAttributes(typeof(ProtoBuf.ProtoContractAttribute), false).Length > 0)
            {
                ProtoBuf.PType.RegisterType("Shark." + type.Name, type);
            }
        }
    }

    private void Run()
    {
        m_Listener.Start();
        m_Http.Start();
        Thread t = new Thread(Accept);
        t.IsBackground = true;
        t.Name = "GameServerStub";
        t.Start();
        Console.WriteLine(string.Format("server: game on 127.0.0.1:{0}, http on 127.0.0.1:{1}", Port, Port + 1));
    }

    private void Accept()
    {
        while (true)
        {
            TcpClient client;
            try
            {
                client = m_Listener.AcceptTcpClient();
            }
            catch (Exception)
            {
                return;
            }
            ServerSession session = new ServerSession(client, World, m_Rules);
            lock (m_Sessions)
            {
                m_Sessions.Add(session);
            }
            session.Start();
        }
    }

    public void Dispose()
    {
        m_Listener.Stop();
        m_Http.Stop();
        lock (m_Sessions)
        {
            foreach (ServerSession s in m_Sessions)
            {
                s.Close();
            }
            m_Sessions.Clear();
        }
    }

    private static string FindDataDir()
    {
        if (File.Exists(Path.Combine(AppContext.BaseDirectory, "seed.txt")))
        {
            return AppContext.BaseDirectory;
        }
        return FindUp(Path.Combine("stubs", "Server")) ?? AppContext.BaseDirectory;
    }

    private static string FindTableDir()
    {
        return FindUp(Path.Combine("Resources", "Table"));
    }

    private static string FindUp(string relative)
    {
        foreach (string start in new string[] { AppContext.BaseDirectory, Directory.GetCurrentDirectory() })
        {
            for (DirectoryInfo d = new DirectoryInfo(start); d != null; d = d.Parent)
            {
                string p = Path.Combine(d.FullName, relative);
                if (Directory.Exists(p))
                {
                    return p;
                }
            }
        }
        return null;
    }
}
