// Stand-in for the game's server side: `dotnet run --project stubs/Server -- port=7000 [server=1]
// [version=0] [data=DIR] [tables=DIR]` runs the game server and its HTTP side until Enter or Ctrl+C.
using System;
using System.Collections.Generic;
using System.Threading;

public static class Program
{
    public static void Main(string[] args)
    {
        Dictionary<string, string> settings = new Dictionary<string, string>();
        foreach (string arg in args)
        {
            int eq = arg.IndexOf('=');
            if (eq > 0)
            {
                settings[arg.Substring(0, eq)] = arg.Substring(eq + 1);
            }
        }
        string value;
        int port = settings.TryGetValue("port", out value) ? int.Parse(value) : 7000;
        int serverId = settings.TryGetValue("server", out value) ? int.Parse(value) : 1;
        string data = settings.TryGetValue("data", out value) ? value : null;
        string tables = settings.TryGetValue("tables", out value) ? value : null;
        using (GameServerStub stub = GameServerStub.Start(port, data, tables, serverId))
        {
            if (settings.TryGetValue("version", out value))
            {
                stub.World.ClientVersion = value;
            }
            ManualResetEvent quit = new ManualResetEvent(false);
            Console.CancelKeyPress += (s, e) =>
            {
                e.Cancel = true;
                quit.Set();
            };
            new Thread(() =>
            {
                if (Console.ReadLine() != null)
                {
                    quit.Set();
                }
            }) { IsBackground = true }.Start();
            quit.WaitOne();
        }
    }
}
