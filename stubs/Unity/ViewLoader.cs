// Stand-in for the Unity engine's prefab loading: builds a template object tree from a view text.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;

namespace UnityEngine
{
    // One node a line, 2 spaces a level, '-' before the name = inactive, then " : " and components separated by ',',
    // each Type or Type(key=value; ...). Object fields take paths relative to the node, set once the tree is built.
    internal static class ViewLoader
    {
        private static readonly ConcurrentDictionary<string, Type> s_Types = new ConcurrentDictionary<string, Type>();

        internal static GameObject Parse(string[] lines, string source)
        {
            GameObject root = null;
            List<GameObject> stack = new List<GameObject>();
            List<Action> settings = new List<Action>();
            for (int i = 0; i < lines.Length; i++)
            {
                string raw = lines[i].TrimEnd();
                string rest = raw.TrimStart(' ');
                int level = (raw.Length - rest.Length) / 2;
                if (rest.Length == 0 || rest.StartsWith("#"))
                {
                    continue;
                }
                if ((raw.Length - rest.Length) % 2 != 0 || level > stack.Count || (level == 0 && root != null))
                {
                    throw Error(source, i, "bad indent");
                }
                bool inactive = rest.StartsWith("-");
                int colon = rest.IndexOf(" :");
                string comps = colon < 0 ? "" : rest.Substring(colon + 2);
                string name = colon < 0 ? rest : rest.Substring(0, colon);
                GameObject go = new GameObject((inactive ? name.Substring(1) : name).Trim(), true);
                go.m_ActiveSelf = !inactive;
                if (level == 0)
                {
                    root = go;
                }
                else
                {
                    go.m_IsAsset = false;
                    go.transform.m_Parent = stack[level - 1].transform;
                    stack[level - 1].transform.m_Children.Add(go.transform);
                }
                stack.RemoveRange(level, stack.Count - level);
                stack.Add(go);
                foreach (string spec in SplitTop(comps, ',').Select(s => s.Trim()).Where(s => s.Length > 0))
                {
                    AddComponent(go, spec, source, i, settings);
                }
            }
            root = root ?? new GameObject(source.Substring(source.LastIndexOf('/') + 1), true);
            settings.ForEach(set => set());
            return root;
        }

        private static FormatException Error(string source, int line, string message)
        {
            return new FormatException("View " + source + " line " + (line + 1) + ": " + message);
        }

        private static void AddComponent(GameObject go, string spec, string source, int line, List<Action> settings)
        {
            int open = spec.IndexOf('(');
            string typeName = (open < 0 ? spec : spec.Substring(0, open)).Trim();
            Type type = s_Types.GetOrAdd(typeName, FindType);
            if (type == null)
            {
                throw Error(source, line, "no component type " + typeName);
            }
            Component c = type == typeof(Transform) ? go.transform : go.CreateComponent(type);
            int close = spec.LastIndexOf(')');
            if (open < 0 || close < open)
            {
                return;
            }
            foreach (string kv in SplitTop(spec.Substring(open + 1, close - open - 1), ';').Where(s => s.Trim().Length > 0))
            {
                int eq = kv.IndexOf('=');
                string key = eq < 0 ? kv.Trim() : kv.Substring(0, eq).Trim();
                string value = eq < 0 ? "" : kv.Substring(eq + 1).Trim();
                settings.Add(() =>
                {
                    try
                    {
                        Set(c, key, value);
                    }
                    catch (Exception e)
                    {
                        throw Error(source, line, key + ": " + e.Message);
                    }
                });
            }
        }

        // A component class by simple or full name, in the loaded assemblies that use the engine (a global one wins).
        private static Type FindType(string name)
        {
            Type found = null;
            Assembly engine = typeof(Component).Assembly;
            foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
            {
                if (a != engine && !a.GetReferencedAssemblies().Any(r => r.Name == engine.GetName().Name))
                {
                    continue;
                }
                Type[] types;
                try
                {
                    types = a.GetTypes();
                }
                catch (ReflectionTypeLoadException e)
                {
                    types = e.Types;
                }
                foreach (Type t in types)
                {
                    bool fits = t != null && typeof(Component).IsAssignableFrom(t) && !t.IsAbstract && (t.Name == name || t.FullName == name);
                    if (fits && (found == null || (found.Namespace != null && t.Namespace == null)))
                    {
                        found = t;
                    }
                }
            }
            return found;
        }

        private static void Set(Component target, string key, string value)
        {
            Type type = target.GetType();
            FieldInfo f = type.GetField(key, BindingFlags.Instance | BindingFlags.Public);
            PropertyInfo p = f == null ? type.GetProperty(key, BindingFlags.Instance | BindingFlags.Public) : null;
            if (f != null)
            {
                f.SetValue(target, Convert(value, f.FieldType, target.gameObject));
            }
            else if (p != null && p.CanWrite)
            {
                p.SetValue(target, Convert(value, p.PropertyType, target.gameObject));
            }
            else
            {
                throw new FormatException("no public field or settable property on " + type.Name);
            }
        }

        // Lists and arrays: ',' between items (an empty item = null); objects and components: a path from the node;
        // else string, number, bool or enum name.
        private static object Convert(string raw, Type t, GameObject node)
        {
            Type itemType = t.IsArray ? t.GetElementType() : (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>) ? t.GetGenericArguments()[0] : null);
            if (itemType != null)
            {
                List<string> parts = SplitTop(raw, ',');
                Array items = Array.CreateInstance(itemType, parts.Count);
                for (int i = 0; i < parts.Count; i++)
                {
                    string s = parts[i].Trim();
                    items.SetValue(s.Length == 0 && !itemType.IsValueType ? null : Convert(s, itemType, node), i);
                }
                return t.IsArray ? items : Activator.CreateInstance(t, items);
            }
            if (t == typeof(GameObject) || typeof(Component).IsAssignableFrom(t))
            {
                if (raw.Length == 0)
                {
                    return null;
                }
                GameObject go = Resolve(node, raw);
                if (t == typeof(GameObject))
                {
                    return go;
                }
                Component c = go.m_Components.Find(t.IsInstanceOfType);
                if (c == null)
                {
                    throw new FormatException(raw + " has no " + t.Name);
                }
                return c;
            }
            if (t == typeof(string))
            {
                return Unescape(raw);
            }
            if (t.IsEnum)
            {
                return Enum.Parse(t, raw, true);
            }
            if (t == typeof(bool))
            {
                return raw == "1" || raw.Equals("true", StringComparison.OrdinalIgnoreCase);
            }
            return System.Convert.ChangeType(raw, t, CultureInfo.InvariantCulture);
        }

        // Names joined by '/'; "." is the node itself and ".." its parent.
        private static GameObject Resolve(GameObject node, string path)
        {
            Transform cur = node.transform;
            foreach (string part in path.Split('/').Where(p => p.Length > 0 && p != "."))
            {
                cur = part == ".." ? cur.m_Parent : cur.Find(part);
                if (cur == null)
                {
                    throw new FormatException("no object " + path + " under " + node.name);
                }
            }
            return cur.gameObject;
        }

        // Splits at sep outside parentheses; a backslash keeps the next character in the part.
        private static List<string> SplitTop(string s, char sep)
        {
            List<string> parts = new List<string>();
            StringBuilder cur = new StringBuilder();
            int depth = 0;
            for (int i = 0; i < s.Length; i++)
            {
                char c = s[i];
                depth += c == '(' ? 1 : (c == ')' ? -1 : 0);
                if (c == '\\' && i + 1 < s.Length)
                {
                    cur.Append(c).Append(s[++i]);
                }
                else if (c == sep && depth == 0)
                {
                    parts.Add(cur.ToString());
                    cur.Clear();
                }
                else
                {
                    cur.Append(c);
                }
            }
            if (cur.Length > 0 || parts.Count > 0)
            {
                parts.Add(cur.ToString());
            }
            return parts;
        }

        // "\n" is a new line; a backslash before any other character keeps that character.
        private static string Unescape(string s)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < s.Length; i++)
            {
                bool esc = s[i] == '\\' && i + 1 < s.Length;
                char c = esc ? s[++i] : s[i];
                sb.Append(esc && c == 'n' ? '\n' : c);
            }
            return sb.ToString();
        }
    }
}
