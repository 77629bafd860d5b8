// Stand-in for the Unity engine's Input: keys pressed through EngineLoop.PressKey count as down for one frame.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Input
    {
        private static readonly HashSet<KeyCode> s_Pending = new HashSet<KeyCode>();
        private static readonly HashSet<KeyCode> s_Down = new HashSet<KeyCode>();

        public static IMECompositionMode imeCompositionMode { get; set; }

        public static bool GetKeyDown(KeyCode key)
        {
            return s_Down.Contains(key);
        }

        internal static void Press(KeyCode key)
        {
            s_Pending.Add(key);
        }

        internal static void BeginFrame()
        {
            s_Down.Clear();
            s_Down.UnionWith(s_Pending);
            s_Pending.Clear();
        }

        internal static void EndFrame()
        {
            s_Down.Clear();
        }

        internal static void Clear()
        {
            s_Pending.Clear();
            s_Down.Clear();
            imeCompositionMode = IMECompositionMode.Auto;
        }
    }
}
