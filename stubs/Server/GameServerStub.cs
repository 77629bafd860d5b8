// Stand-in for the game's server side, loopback only: the HTTP side on port N + 1 and one game server a world of the
// CDN server lists ("{portW}" = world W), on TCP port N for the lowest world id and N + 2, N + 3, ... for the next.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using System.Threading;

public class GameServerStub : IDisposable
{
    private readonly Dictionary<int, TcpListener> m_Listeners = new Dictionary<int, TcpListener>();
    private readonly CdnHttpServer m_Http;
    private readonly ServerRules m_Rules;
    private readonly List<ServerSession> m_Sessions = new List<ServerSession>();

    public readonly ServerWorld World = new ServerWorld();
    public readonly int Port;

    public static GameServerStub Start(int port, string dataDir = null, string tableDir = null)
    {
        GameServerStub stub = new GameServerStub(port, dataDir ?? FindDataDir(), tableDir ?? FindTableDir());
        stub.Run();
        return stub;
    }

    private GameServerStub(int port, string dataDir, string tableDir)
    {
        Port = port;
        string seed = Path.Combine(dataDir, "seed.txt");
        if (File.Exists(seed))
        {
            World.LoadSeed(File.ReadAllText(seed));
        }
        m_Rules = new ServerRules(tableDir);
        RegisterMessages();
        string cdnDir = Path.Combine(dataDir, "cdn");
        Dictionary<int, int> worldPorts = new Dictionary<int, int>();
        foreach (int worldId in ListedWorlds(cdnDir))
        {
            worldPorts[worldId] = worldPorts.Count == 0 ? port : port + 1 + worldPorts.Count;
            m_Listeners[worldId] = new TcpListener(IPAddress.Loopback, worldPorts[worldId]);
        }
        m_Http = new CdnHttpServer(port + 1, cdnDir, World, worldPorts);
    }

    private static SortedSet<int> ListedWorlds(string cdnDir)
    {
        SortedSet<int> worlds = new SortedSet<int>();
        foreach (string file in Directory.GetFiles(cdnDir))
        {
            foreach (Match m in CdnHttpServer.WorldPort.Matches(File.ReadAllText(file)))
            {
                worlds.Add(int.Parse(m.Groups[1].Value));
            }
        }
        return worlds;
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
        m_Http.Start();
        foreach (KeyValuePair<int, TcpListener> world in m_Listeners)
        {
            int worldId = world.Key;
            TcpListener listener = world.Value;
            listener.Start();
            Thread t = new Thread(() => Accept(listener, worldId));
            t.IsBackground = true;
            t.Name = "GameServerStub " + worldId;
            t.Start();
            Console.WriteLine(string.Format("server: world {0} on 127.0.0.1:{1}", worldId, ((IPEndPoint)listener.LocalEndpoint).Port));
        }
        Console.WriteLine(string.Format("server: http on 127.0.0.1:{0}", Port + 1));
    }

    private void Accept(TcpListener listener, int worldId)
    {
        while (true)
        {
            TcpClient client;
            try
            {
                client = listener.AcceptTcpClient();
            }
            catch (Exception)
            {
                return;
            }
            ServerSession session = new ServerSession(client, World, m_Rules, worldId);
            lock (m_Sessions)
            {
                m_Sessions.Add(session);
            }
            session.Start();
        }
    }

    public void Dispose()
    {
        foreach (TcpListener listener in m_Listeners.Values)
        {
            listener.Stop();
        }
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
