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
                return LaunchSettings.Get("platform").ToLowerInvariant() switch
                {
                    "android" => RuntimePlatform.Android,
                    "ios" => RuntimePlatform.IPhonePlayer,
                    "editor" => RuntimePlatform.WindowsEditor,
                    _ => RuntimePlatform.WindowsPlayer,
                };
            }
        }

        public static ThreadPriority backgroundLoadingPriority { get; set; }

        public static int targetFrameRate { get; set; } = -1;

        public static void OpenURL(string url)
        {
            Console.WriteLine("OpenURL " + url);
        }

        // A handler that answers false keeps the player running, as in the engine.
        public static event Func<bool> wantsToQuit;

        public static void Quit()
        {
            if (wantsToQuit != null)
            {
                foreach (Func<bool> handler in wantsToQuit.GetInvocationList())
                {
                    if (!handler())
                    {
                        return;
                    }
                }
            }
            EngineLoop.IsQuit = true;
        }
    }
}
