// Example program doing the engine's part: starts the game's launcher on a start-up object, runs frames and reads typed commands.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Reflection;
using System.Threading;
using UnityEngine;

internal static class Program
{
    private static readonly ConcurrentQueue<string> s_Commands = new ConcurrentQueue<string>();
    private static volatile bool s_InputClosed;
    private static float s_WaitUntil = -1f;

    /// <summary>dotnet run --project player -- key=value ...; then commands on stdin (see Help).</summary>
    private static int Main(string[] args)
    {
        LaunchSettings.Parse(args);
        Type launcher = Type.GetType("GameLauncher, Game");
        if (launcher == null)
        {
            Console.Error.WriteLine("GameLauncher not found in the Game assembly");
            return 1;
        }
        GameObject startUp = new GameObject("StartUp");
        startUp.AddComponent(launcher);
        Thread reader = new Thread(ReadInput);
        reader.IsBackground = true;
        reader.Start();

        Stopwatch clock = Stopwatch.StartNew();
        double next = 0;
        while (!EngineLoop.IsQuit)
        {
            if (Time.time >= s_WaitUntil)
            {
                string line;
                if (s_Commands.TryDequeue(out line))
                {
                    Run(line.Trim());
                }
                else if (s_InputClosed)
                {
                    Application.Quit();
                }
            }
            int fps = Application.targetFrameRate > 0 ? Application.targetFrameRate : 30;
            EngineLoop.Tick(1f / fps);
            next += 1000.0 / fps;
            int sleep = (int)(next - clock.Elapsed.TotalMilliseconds);
            if (sleep > 0)
            {
                Thread.Sleep(sleep);
            }
        }
        return 0;
    }

    private static void ReadInput()
    {
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            s_Commands.Enqueue(line);
        }
        s_InputClosed = true;
    }

    private static void Run(string line)
    {
        if (line.Length == 0 || line.StartsWith("#"))
        {
            return;
        }
        Console.WriteLine("> " + line);
        string rest;
        string cmd = NextWord(line, out rest);
        try
        {
            switch (cmd.ToLowerInvariant())
            {
                case "click":
                {
                    GameObject go = Find(NextWord(rest, out rest));
                    if (go != null)
                    {
                        Console.WriteLine(EngineLoop.Click(go) ? "clicked " + EngineLoop.PathOf(go) : "nothing to click on " + EngineLoop.PathOf(go));
                    }
                    break;
                }
                case "type":
                {
                    GameObject go = Find(NextWord(rest, out rest));
                    string text = rest.Trim();
                    if (text.Length >= 2 && text.StartsWith("\"") && text.EndsWith("\""))
                    {
                        text = text.Substring(1, text.Length - 2);
                    }
                    if (go != null && !EngineLoop.Type(go, text))
                    {
                        Console.WriteLine("no input or label on " + EngineLoop.PathOf(go));
                    }
                    break;
                }
                case "key":
                    EngineLoop.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), rest.Trim(), true));
                    break;
                case "tree":
                {
                    bool all = rest.Trim().Length == 0;
                    GameObject go = all ? null : Find(NextWord(rest, out rest));
                    if (go != null || all)
                    {
                        Console.Write(EngineLoop.Dump(go));
                    }
                    break;
                }
                case "open":
                    OpenUI(int.Parse(rest.Trim(), CultureInfo.InvariantCulture));
                    break;
                case "wait":
                    s_WaitUntil = Time.time + float.Parse(rest.Trim(), CultureInfo.InvariantCulture);
                    break;
                case "pause":
                    EngineLoop.Pause(rest.Trim() == "1" || rest.Trim().Equals("on", StringComparison.OrdinalIgnoreCase));
                    break;
                case "quit":
                    Application.Quit();
                    break;
                default:
                    Console.WriteLine("commands: click PATH | type PATH TEXT | key KEYCODE | tree [PATH] | open UIID | wait SECONDS | pause on|off | quit");
                    break;
            }
        }
        catch (Exception e)
        {
            Console.WriteLine("Error: " + (e is TargetInvocationException && e.InnerException != null ? e.InnerException : e));
        }
    }

    /// <summary>The first word (or a "quoted" one) of s; rest is what follows it.</summary>
    private static string NextWord(string s, out string rest)
    {
        s = s.TrimStart();
        int end;
        string word;
        if (s.StartsWith("\""))
        {
            end = s.IndexOf('"', 1);
            end = end < 0 ? s.Length : end;
            word = s.Substring(1, end - 1);
            end = Math.Min(end + 1, s.Length);
        }
        else
        {
            end = s.IndexOf(' ');
            end = end < 0 ? s.Length : end;
            word = s.Substring(0, end);
        }
        rest = end < s.Length ? s.Substring(end + 1) : "";
        return word;
    }

    private static GameObject Find(string path)
    {
        GameObject go = EngineLoop.FindPath(path);
        if (go == null)
        {
            List<GameObject> all = EngineLoop.FindMatches(path);
            Console.WriteLine(all.Count == 0 ? "no object at " + path : "more than one object at " + path + ":");
            foreach (GameObject g in all)
            {
                Console.WriteLine("  " + EngineLoop.PathOf(g));
            }
        }
        return go;
    }

    /// <summary>UIManager.ShowUI(id, null) of the game, found by reflection.</summary>
    private static void OpenUI(int id)
    {
        Type ui = Type.GetType("UIManager, Game");
        MethodInfo show = null;
        if (ui != null)
        {
            foreach (MethodInfo m in ui.GetMethods(BindingFlags.Static | BindingFlags.Instance | BindingFlags.Public))
            {
                ParameterInfo[] ps = m.GetParameters();
                bool idFirst = ps.Length >= 2 && (ps[0].ParameterType == typeof(int) || ps[0].ParameterType.IsEnum);
                if (m.Name == "ShowUI" && idFirst && (show == null || ps.Length < show.GetParameters().Length))
                {
                    show = m;
                }
            }
        }
        if (show == null)
        {
            Console.WriteLine("UIManager.ShowUI not found");
            return;
        }
        ParameterInfo[] pars = show.GetParameters();
        object[] values = new object[pars.Length];
        values[0] = pars[0].ParameterType.IsEnum ? Enum.ToObject(pars[0].ParameterType, id) : id;
        for (int i = 2; i < pars.Length; i++)
        {
            bool isParams = pars[i].IsDefined(typeof(ParamArrayAttribute), false);
            values[i] = isParams ? Array.CreateInstance(pars[i].ParameterType.GetElementType(), 0) : (pars[i].HasDefaultValue ? pars[i].DefaultValue : null);
        }
        object target = null;
        if (!show.IsStatic)
        {
            MethodInfo instance = ui.GetMethod("Instance", BindingFlags.Static | BindingFlags.Public, Type.EmptyTypes);
            target = instance != null ? instance.Invoke(null, null) : null;
        }
        show.Invoke(target, values);
    }
}
