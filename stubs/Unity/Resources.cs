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
        private static string s_Root;
        private static string s_RootSetting;

        // Setting `resources=DIR`, else the first folder named Resources walking up from the program, then from the current directory.
        internal static string Root
        {
            get
            {
                string setting = LaunchSettings.Get("resources");
                if (s_Root != null && setting == s_RootSetting)
                {
                    return s_Root;
                }
                s_RootSetting = setting;
                s_Root = setting.Length > 0 ? Path.GetFullPath(setting) : (SearchUp(AppContext.BaseDirectory) ?? SearchUp(Directory.GetCurrentDirectory()));
                return s_Root;
            }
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

        private static string FileOf(string path)
        {
            string root = Root;
            if (root == null)
            {
                return null;
            }
            string file = Path.Combine(root, path.Replace('\\', '/') + ".txt");
            return File.Exists(file) ? file : null;
        }

        // The view at path as a template object (outside the scene, shared between loads); null if there is no file.
        public static Object Load(string path)
        {
            return Load(path, typeof(GameObject));
        }

        public static T Load<T>(string path) where T : Object
        {
            return Load(path, typeof(T)) as T;
        }

        // TextAsset: the file's text; Texture: a blank placeholder named after the file; anything else: the view (or its component of that type).
        public static Object Load(string path, Type systemTypeInstance)
        {
            string file = FileOf(path);
            if (file == null)
            {
                return null;
            }
            string name = Path.GetFileNameWithoutExtension(file);
            if (systemTypeInstance == typeof(TextAsset))
            {
                TextAsset text = new TextAsset(File.ReadAllText(file, Encoding.UTF8));
                text.name = name;
                return text;
            }
            if (typeof(Texture).IsAssignableFrom(systemTypeInstance))
            {
                Texture tex = new Texture();
                tex.name = name;
                return tex;
            }
            GameObject view;
            lock (s_Views)
            {
                if (!s_Views.TryGetValue(file, out view) || Object.IsNull(view))
                {
                    view = ViewLoader.Parse(File.ReadAllLines(file, Encoding.UTF8), path);
                    s_Views[file] = view;
                }
            }
            if (typeof(Component).IsAssignableFrom(systemTypeInstance))
            {
                return view.GetComponent(systemTypeInstance);
            }
            return view;
        }

        internal static void ClearCache()
        {
            lock (s_Views)
            {
                s_Views.Clear();
            }
            s_Root = null;
        }
    }
}
