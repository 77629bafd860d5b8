// Stand-in for the Unity engine's Application: platform from the launch settings, OpenURL prints, Quit ends the player loop.
using System;

namespace UnityEngine
{
    public static class Application
    {
        // Setting `platform`: android, ios, editor; anything else is a Windows player.
        public static RuntimePlatform platform
        {
            get
            {
                switch (LaunchSettings.Get("platform").ToLowerInvariant())
                {
                    case "android":
                        return RuntimePlatform.Android;
                    case "ios":
                        return RuntimePlatform.IPhonePlayer;
                    case "editor":
                        return RuntimePlatform.WindowsEditor;
                    default:
                        return RuntimePlatform.WindowsPlayer;
                }
            }
        }

        public static ThreadPriority backgroundLoadingPriority { get; set; } = ThreadPriority.Normal;

        // Frames a second the player aims at (0 or less = its default).
        public static int targetFrameRate { get; set; } = -1;

        public static void OpenURL(string url)
        {
            EngineLoop.OpenedUrls.Add(url);
            Console.WriteLine("OpenURL " + url);
        }

        public static void Quit()
        {
            EngineLoop.IsQuit = true;
        }
    }
}
