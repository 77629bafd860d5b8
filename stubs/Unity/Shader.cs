// Stand-in for the Unity engine's Shader: global keywords and global values are kept in memory.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Shader : Object
    {
        private static readonly HashSet<string> s_Keywords = new HashSet<string>();
        private static readonly Dictionary<string, Color> s_Colors = new Dictionary<string, Color>();
        private static readonly Dictionary<string, float> s_Floats = new Dictionary<string, float>();

        public static void EnableKeyword(string keyword)
        {
            s_Keywords.Add(keyword);
        }

        public static void DisableKeyword(string keyword)
        {
            s_Keywords.Remove(keyword);
        }

        public static bool IsKeywordEnabled(string keyword)
        {
            return s_Keywords.Contains(keyword);
        }

        public static void SetGlobalColor(string name, Color value)
        {
            s_Colors[name] = value;
        }

        public static Color GetGlobalColor(string name)
        {
            Color c;
            return s_Colors.TryGetValue(name, out c) ? c : Color.clear;
        }

        public static void SetGlobalFloat(string name, float value)
        {
            s_Floats[name] = value;
        }

        public static float GetGlobalFloat(string name)
        {
            float f;
            return s_Floats.TryGetValue(name, out f) ? f : 0f;
        }

        internal static void ResetGlobals()
        {
            s_Keywords.Clear();
            s_Colors.Clear();
            s_Floats.Clear();
        }
    }
}
