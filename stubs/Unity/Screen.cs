// Stand-in for the Unity engine's Screen: the screen size and sleep setting, kept in memory (setting `screen=WxH`, default 1280x720).
namespace UnityEngine
{
    public static class Screen
    {
        private static Resolution? s_Resolution;

        public static int sleepTimeout { get; set; }

        public static Resolution currentResolution
        {
            get
            {
                if (s_Resolution == null)
                {
                    string[] wh = LaunchSettings.Get("screen", "1280x720").Split('x');
                    int w;
                    int h;
                    int width = wh.Length == 2 && int.TryParse(wh[0], out w) ? w : 1280;
                    SetResolution(width, wh.Length == 2 && int.TryParse(wh[1], out h) ? h : 720, false);
                }
                return s_Resolution.Value;
            }
        }

        /// <summary>
        /// The fullscreen argument is ignored here, unlike Unity, which also switches full-screen
        /// mode.
        /// </summary>
        public static void SetResolution(int width, int height, bool fullscreen)
        {
            s_Resolution = new Resolution { width = width, height = height };
        }

        internal static void ResetScreen()
        {
            s_Resolution = null;
        }
    }
}
