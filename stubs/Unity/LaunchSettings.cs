// Stand-in only (no engine counterpart): what a real build bakes in or a platform launcher hands the game, as key=value words.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine
{
    public static class LaunchSettings
    {
        private static readonly Dictionary<string, string> s_Values = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        private static readonly object s_Lock = new object();

        // Adds every `key=value` word (a bare word means key=1) to the settings.
        public static void Parse(string[] args)
        {
            foreach (string arg in args)
            {
                int eq = arg.IndexOf('=');
                if (eq > 0)
                {
                    Set(arg.Substring(0, eq).Trim(), arg.Substring(eq + 1));
                }
                else if (arg.Trim().Length > 0)
                {
                    Set(arg.Trim(), "1");
                }
            }
        }

        public static string Get(string key, string def = "")
        {
            lock (s_Lock)
            {
                string v;
                return s_Values.TryGetValue(key, out v) ? v : def;
            }
        }

        public static int GetInt(string key, int def)
        {
            int v;
            return int.TryParse(Get(key), NumberStyles.Integer, CultureInfo.InvariantCulture, out v) ? v : def;
        }

        public static bool Has(string key)
        {
            lock (s_Lock)
            {
                return s_Values.ContainsKey(key);
            }
        }

        public static void Set(string key, string value)
        {
            lock (s_Lock)
            {
                s_Values[key] = value ?? "";
            }
        }

        public static void Clear()
        {
            lock (s_Lock)
            {
                s_Values.Clear();
            }
        }
    }
}
