// Stand-in only (no engine counterpart): what a real build bakes in or a platform launcher hands the game, as key=value words.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine
{
    public static class LaunchSettings
    {
        private static readonly ConcurrentDictionary<string, string> s_Values = new ConcurrentDictionary<string, string>(StringComparer.OrdinalIgnoreCase);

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
            return s_Values.GetValueOrDefault(key, def);
        }

        public static int GetInt(string key, int def)
        {
            int v;
            return int.TryParse(Get(key), NumberStyles.Integer, CultureInfo.InvariantCulture, out v) ? v : def;
        }

        public static bool Has(string key)
        {
            return s_Values.ContainsKey(key);
        }

        public static void Set(string key, string value)
        {
            s_Values[key] = value ?? "";
        }

        public static void Clear()
        {
            s_Values.Clear();
        }
    }
}
