// Stand-in for the Unity engine's Input: keys pressed through EngineLoop.PressKey count as down for one frame.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Input
    {
        internal static readonly HashSet<KeyCode> s_Down = new HashSet<KeyCode>();

        public static IMECompositionMode imeCompositionMode { get; set; }

        public static bool GetKeyDown(KeyCode key)
        {
            return s_Down.Contains(key);
        }
    }
}
