// Stand-in for the Unity engine's Resources: reads views, texts and placeholders from the Resources folder as .txt files.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace UnityEngine
{
    public static class Resources
    {
        private static readonly Dictionary<string, GameObject> s_Views = new Dictionary<string, GameObject>();

        // Setting `resources=DIR`, else the first folder named Resources walking up from the program, then from the current directory.
        private static string Root()
        {
            string setting = LaunchSettings.Get("resources");
            return setting.Length > 0 ? Path.GetFullPath(setting) : SearchUp(AppContext.BaseDirectory) ?? SearchUp(Directory.GetCurrentDirectory());
        }

        private static string SearchUp(string dir)
        {
            for (DirectoryInfo d = new DirectoryInfo(dir); d != null; d = d.Parent)
            {
                string candidate = Path.Combine(d.FullName, "Resources");
                if (Directory.Exists(candidate))
                {
                    return candidate;
                }
            }
            return null;
        }

        public static Object Load(string path)
        {
            return Load<GameObject>(path);
        }

        // TextAsset: the file's text; Texture: a blank placeholder named after the file; else the view.
        public static T Load<T>(string path) where T : Object
        {
            string root = Root();
            string file = root == null ? null : Path.Combine(root, path.Replace('\\', '/') + ".txt");
            if (file == null || !File.Exists(file))
            {
                return null;
            }
            Object loaded;
            if (typeof(T) == typeof(TextAsset))
            {
                loaded = new TextAsset(File.ReadAllText(file, Encoding.UTF8));
            }
            else if (typeof(Texture).IsAssignableFrom(typeof(T)))
            {
                loaded = new Texture();
            }
            else
            {
                lock (s_Views)
                {
                    GameObject view;
                    if (!s_Views.TryGetValue(file, out view) || Object.IsNull(view))
                    {
                        view = ViewLoader.Parse(File.ReadAllLines(file, Encoding.UTF8), path);
                        s_Views[file] = view;
                    }
                    return view as T;
                }
            }
            loaded.name = Path.GetFileNameWithoutExtension(file);
            return loaded as T;
        }

        internal static void ClearCache()
        {
            lock (s_Views)
            {
                s_Views.Clear();
            }
        }
    }
}
