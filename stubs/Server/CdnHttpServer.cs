// Stand-in for the game's CDN and account web service: the cdn folder's texts ("{portW}" becomes the game port of world W) and GET /roles?account=NAME.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

public class CdnHttpServer
{
    // "{portW}" in a CDN text: the game port of world W.
    public static readonly Regex WorldPort = new Regex(@"\{port(\d+)\}");

    private readonly HttpListener m_Listener = new HttpListener();
    private readonly string m_CdnDir;
    private readonly ServerWorld m_World;
    private readonly Dictionary<int, int> m_WorldPorts;

    public CdnHttpServer(int port, string cdnDir, ServerWorld world, Dictionary<int, int> worldPorts)
    {
        m_CdnDir = cdnDir;
        m_World = world;
        m_WorldPorts = worldPorts;
        m_Listener.Prefixes.Add(string.Format("http://127.0.0.1:{0}/", port));
    }

    public void Start()
    {
        m_Listener.Start();
        Thread t = new Thread(Run);
        t.IsBackground = true;
        t.Name = "CdnHttpServer";
        t.Start();
    }

    public void Stop()
    {
        m_Listener.Close();
    }

    private void Run()
    {
        while (m_Listener.IsListening)
        {
            HttpListenerContext ctx;
            try
            {
                ctx = m_Listener.GetContext();
            }
            catch (Exception)
            {
                return;
            }
            try
            {
                Answer(ctx);
            }
            catch (Exception e)
            {
                Console.WriteLine("http: " + e.Message);
                ctx.Response.Abort();
            }
        }
    }

    private void Answer(HttpListenerContext ctx)
    {
        string path = ctx.Request.Url.AbsolutePath.TrimStart('/');
        string body = null;
        string type = "text/plain; charset=utf-8";
        if (path == "roles")
        {
            lock (m_World.SyncRoot)
            {
                body = m_World.RolesJson(ctx.Request.QueryString["account"]);
            }
            type = "application/json; charset=utf-8";
        }
        else if (path.Length > 0 && path.IndexOfAny(new char[] { '/', '\\' }) < 0 && !path.StartsWith("."))
        {
            string file = Path.Combine(m_CdnDir, path);
            if (File.Exists(file))
            {
                body = WorldPort.Replace(File.ReadAllText(file), m => m_WorldPorts[int.Parse(m.Groups[1].Value)].ToString());
            }
        }
        byte[] bytes = Encoding.UTF8.GetBytes(body ?? "not found");
        ctx.Response.StatusCode = body == null ? 404 : 200;
        ctx.Response.ContentType = type;
        ctx.Response.ContentLength64 = bytes.Length;
        ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
        ctx.Response.Close();
    }
}
