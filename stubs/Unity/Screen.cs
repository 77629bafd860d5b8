// Stand-in for the Unity engine's Screen: the screen size and sleep setting, kept in memory (setting `screen=WxH`, default 1280x720).
namespace UnityEngine
{
    public static class Screen
    {
        private static Resolution s_Resolution;
        private static bool s_Set;

        public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;
        public static bool fullScreen { get; set; }

        public static Resolution currentResolution
        {
            get
            {
                if (!s_Set)
                {
                    string[] wh = LaunchSettings.Get("screen", "1280x720").Split('x');
                    int w;
                    int h;
                    s_Resolution.width = wh.Length == 2 && int.TryParse(wh[0], out w) ? w : 1280;
                    s_Resolution.height = wh.Length == 2 && int.TryParse(wh[1], out h) ? h : 720;
                    s_Resolution.refreshRate = 60;
                    s_Set = true;
                }
                return s_Resolution;
            }
        }

        public static void SetResolution(int width, int height, bool fullscreen)
        {
            Resolution r = currentResolution;
            r.width = width;
            r.height = height;
            s_Resolution = r;
            fullScreen = fullscreen;
        }

        internal static void ResetScreen()
        {
            s_Set = false;
            fullScreen = false;
            sleepTimeout = SleepTimeout.SystemSetting;
        }
    }
}
