// Stand-in for the game's server side: `dotnet run --project stubs/Server -- port=7000 [version=0] [data=DIR] [tables=DIR]`, until Enter or Ctrl+C.
using System;
using System.Threading;
using UnityEngine;

public static class Program
{
    public static void Main(string[] args)
    {
        LaunchSettings.Parse(args);
        int port = LaunchSettings.GetInt("port", 7000);
        using (GameServerStub stub = GameServerStub.Start(port, LaunchSettings.Get("data", null), LaunchSettings.Get("tables", null)))
        {
            if (LaunchSettings.Has("version"))
            {
                stub.World.ClientVersion = LaunchSettings.Get("version");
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
