// Example program doing the engine's part: starts the game's launcher on a start-up object, runs frames and reads typed commands.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Threading;
using UnityEngine;

internal static class Program
{
    /// <summary>
    /// Lines from the input thread, taken by the frame loop at most one per frame; a null entry
    /// means the input has ended.
    /// </summary>
    private static readonly ConcurrentQueue<string> s_Commands = new ConcurrentQueue<string>();
    /// <summary>
    /// Game time that Time.time must reach before the next command is taken. The "wait" command
    /// sets it, and -1 lets commands run from the first frame.
    /// </summary>
    private static float s_WaitUntil = -1f;

    // dotnet run --project player -- key=value ...; then commands on stdin (see the default case of Run).
    private static void Main(string[] args)
    {
        // Settings are parsed before the launcher component is added, so they are in place for
        // anything that reads LaunchSettings from then on.
        LaunchSettings.Parse(args);
        new GameObject("StartUp").AddComponent<GameLauncher>();
        // A background thread, so a ReadLine that is still blocked does not keep the process alive
        // after the loop ends.
        new Thread(ReadInput) { IsBackground = true }.Start();

        Stopwatch clock = Stopwatch.StartNew();
        // Target end time of the current frame, in milliseconds since start. It grows by one frame
        // length each pass and is never reset, so pacing does not drift.
        double next = 0;
        while (!EngineLoop.IsQuit)
        {
            if (Time.time >= s_WaitUntil)
            {
                string line;
                // On an empty queue TryDequeue fails and line stays null, so neither branch runs.
                // Only a dequeued null, meaning end of input, ends the loop.
                if (s_Commands.TryDequeue(out line) && line == null)
                {
                    EngineLoop.IsQuit = true;
                }
                else if (line != null)
                {
                    Run(line.Trim());
                }
            }
            // A target of 60 gives a step of 1/60 s; zero or below falls back to 30 fps.
            int fps = Application.targetFrameRate > 0 ? Application.targetFrameRate : 30;
            EngineLoop.Tick(1f / fps);
            next += 1000.0 / fps;
            // At 30 fps, after three frames next is 100 ms; with 80 ms elapsed the loop sleeps 20.
            // When behind, sleep is negative and frames run back to back until they catch up.
            int sleep = (int)(next - clock.Elapsed.TotalMilliseconds);
            if (sleep > 0)
            {
                Thread.Sleep(sleep);
            }
        }
    }

    // Every line typed, then null when the input ends.
    private static void ReadInput()
    {
        string line;
        do
        {
            line = Console.ReadLine();
            s_Commands.Enqueue(line);
        }
        while (line != null);
    }

    /// <summary>
    /// Blank lines and lines starting with '#' are skipped, and every other line is echoed. The
    /// first word picks the command without regard to case. Any exception from parsing or from the
    /// engine is printed, and the loop goes on.
    /// </summary>
    private static void Run(string line)
    {
        if (line.Length == 0 || line.StartsWith("#"))
        {
            return;
        }
        Console.WriteLine("> " + line);
        string rest;
        string cmd = NextWord(line, out rest);
        rest = rest.Trim();
        try
        {
            switch (cmd.ToLowerInvariant())
            {
                case "click":
                {
                    // Find returns null after printing why, so a missing or ambiguous path only
                    // prints a message.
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
                    // NextWord has already taken the path, so `type Root/Input "hi there"` leaves
                    // "hi there", and the outer quotes are stripped here.
                    if (text.Length >= 2 && text.StartsWith("\"") && text.EndsWith("\""))
                    {
                        text = text.Substring(1, text.Length - 2);
                    }
                    UILabel label = go == null ? null : go.GetComponent<UILabel>();
                    if (label != null)
                    {
                        label.text = text;
                    }
                    else if (go != null)
                    {
                        Console.WriteLine("no label on " + EngineLoop.PathOf(go));
                    }
                    break;
                }
                case "key":
                    // Key names match without regard to case; an unknown name throws and is
                    // reported by the catch below.
                    EngineLoop.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), rest, true));
                    break;
                case "tree":
                {
                    // With no argument, Dump gets null and the whole scene is printed.
                    bool all = rest.Length == 0;
                    GameObject go = all ? null : Find(NextWord(rest, out rest));
                    if (go != null || all)
                    {
                        Console.Write(EngineLoop.Dump(go));
                    }
                    break;
                }
                case "open":
                    UIManager.ShowUI(int.Parse(rest, CultureInfo.InvariantCulture));
                    break;
                case "wait":
                    // Relative to game time: "wait 2" at Time.time 5 holds further commands until
                    // 7. A non-number throws and leaves the wait as it was.
                    s_WaitUntil = Time.time + float.Parse(rest, CultureInfo.InvariantCulture);
                    break;
                case "pause":
                    // Only "1" or "on" (any case) pauses; any other argument, including none,
                    // unpauses.
                    EngineLoop.Pause(rest == "1" || rest.Equals("on", StringComparison.OrdinalIgnoreCase));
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
            Console.WriteLine("Error: " + e);
        }
    }

    // The first word (or a "quoted" one) of s; rest is what follows it.
    private static string NextWord(string s, out string rest)
    {
        s = s.TrimStart();
        bool quoted = s.StartsWith("\"");
        int end = s.IndexOf(quoted ? '"' : ' ', quoted ? 1 : 0);
        end = end < 0 ? s.Length : end;
        string word = quoted ? s.Substring(1, end - 1) : s.Substring(0, end);
        rest = end + 1 < s.Length ? s.Substring(end + 1) : "";
        return word;
    }

    /// <summary>
    /// Null when the path matches no object or more than one; in the second case every candidate's
    /// path is printed.
    /// </summary>
    private static GameObject Find(string path)
    {
        List<GameObject> matches;
        GameObject go = EngineLoop.FindPath(path, out matches);
        if (go == null)
        {
            Console.WriteLine(matches.Count == 0 ? "no object at " + path : "more than one object at " + path + ":");
            foreach (GameObject g in matches)
            {
                Console.WriteLine("  " + EngineLoop.PathOf(g));
            }
        }
        return go;
    }
}
