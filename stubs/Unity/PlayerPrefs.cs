// Stand-in for the Unity engine's PlayerPrefs: saved values kept in a JSON file (setting `prefs=FILE`, default PlayerPrefs.txt).
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        private static Dictionary<string, string> s_Values;
        private static readonly object s_Lock = new object();
        private static string s_LoadedPath;

        // Read again when the setting names another file. Caller holds the lock.
        private static Dictionary<string, string> Values()
        {
            string path = Path.GetFullPath(LaunchSettings.Get("prefs", "PlayerPrefs.txt"));
            if (path != s_LoadedPath)
            {
                s_Values = File.Exists(path) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(path)) : new Dictionary<string, string>();
                s_LoadedPath = path;
            }
            return s_Values;
        }

        private static string Get(string key)
        {
            lock (s_Lock)
            {
                return Values().GetValueOrDefault(key);
            }
        }

        // Every change is written at once.
        private static void Set(string key, string value)
        {
            lock (s_Lock)
            {
                Values()[key] = value;
                Save();
            }
        }

        public static void Save()
        {
            lock (s_Lock)
            {
                Values();
                Directory.CreateDirectory(Path.GetDirectoryName(s_LoadedPath));
                File.WriteAllText(s_LoadedPath, JsonSerializer.Serialize(s_Values));
            }
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            int v;
            // Values are all kept as text, so an int is read even from a key saved with SetString,
            // where Unity returns the default for a key of another type.
            return int.TryParse(Get(key), NumberStyles.Integer, CultureInfo.InvariantCulture, out v) ? v : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            Set(key, value.ToString(CultureInfo.InvariantCulture));
        }

        public static string GetString(string key, string defaultValue = "")
        {
            return Get(key) ?? defaultValue;
        }

        public static void SetString(string key, string value)
        {
            Set(key, value ?? "");
        }
    }
}
