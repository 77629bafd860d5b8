// Stand-in only (no engine counterpart): the engine's player loop and scene, driven by the player program and tests.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace UnityEngine
{
    public static class EngineLoop
    {
        private static readonly List<GameObject> s_Roots = new List<GameObject>();
        private static readonly List<KeyValuePair<Object, float>> s_DestroyLater = new List<KeyValuePair<Object, float>>();
        private static bool s_QuitSent;

        // Set by Application.Quit; the frame after it sends OnApplicationQuit and the player stops.
        public static bool IsQuit { get; set; }

        // Addresses passed to Application.OpenURL, in order.
        public static readonly List<string> OpenedUrls = new List<string>();

        // Exceptions thrown by scripts' messages and coroutines (logged; the loop goes on, as in the engine).
        public static readonly List<Exception> Errors = new List<Exception>();

        public static int Frame
        {
            get { return Time.frameCount; }
        }

        // The scene's root objects in creation order.
        public static IReadOnlyList<GameObject> Roots
        {
            get { return s_Roots.ToArray(); }
        }

        internal static void AddRoot(GameObject go)
        {
            if (!s_Roots.Contains(go))
            {
                s_Roots.Add(go);
            }
        }

        internal static void RemoveRoot(GameObject go)
        {
            s_Roots.Remove(go);
        }

        internal static void DestroyLater(Object obj, float when)
        {
            s_DestroyLater.Add(new KeyValuePair<Object, float>(obj, when));
        }

        internal static void ReportError(Exception e)
        {
            Errors.Add(e);
            Debug.LogException(e);
        }

        // One frame: time, due destroys, Start for new scripts, Update, coroutines, LateUpdate, then keys are released.
        public static void Tick(float dt = 1f / 30f)
        {
            Time.Advance(dt);
            Input.BeginFrame();
            foreach (KeyValuePair<Object, float> kv in s_DestroyLater.ToArray())
            {
                if (kv.Value <= Time.time)
                {
                    s_DestroyLater.Remove(kv);
                    Object.Destroy(kv.Key);
                }
            }
            foreach (Behaviour b in Live())
            {
                if (!b.m_Started && b.m_On)
                {
                    b.m_Started = true;
                    Lifecycle.Send(b, "Start");
                }
            }
            SendStarted("Update");
            CoroutineRunner.RunFrame();
            SendStarted("LateUpdate");
            Input.EndFrame();
            if (IsQuit && !s_QuitSent)
            {
                s_QuitSent = true;
                foreach (Behaviour b in Live())
                {
                    Lifecycle.Send(b, "OnApplicationQuit");
                }
            }
        }

        private static void SendStarted(string message)
        {
            foreach (Behaviour b in Live())
            {
                if (b.m_Started && b.m_On)
                {
                    Lifecycle.Send(b, message);
                }
            }
        }

        // OnApplicationPause(paused) to every running script, as when the app goes to or comes back from the background.
        public static void Pause(bool paused)
        {
            foreach (Behaviour b in Live())
            {
                Lifecycle.Send(b, "OnApplicationPause", paused, typeof(bool));
            }
        }

        private static List<Behaviour> Live()
        {
            List<Behaviour> list = new List<Behaviour>();
            foreach (GameObject go in All())
            {
                list.AddRange(go.m_Components.OfType<MonoBehaviour>().Where(b => b.m_On));
            }
            return list;
        }

        private static List<GameObject> All()
        {
            List<GameObject> all = new List<GameObject>();
            foreach (GameObject root in s_Roots.ToArray())
            {
                Collect(root, all);
            }
            return all;
        }

        private static void Collect(GameObject go, List<GameObject> all)
        {
            all.Add(go);
            foreach (Transform child in go.transform.m_Children)
            {
                Collect(child.m_GameObject, all);
            }
        }

        // For tests: destroys every object; clears time, input, coroutines, loaded views, shader/screen state, quit flag, URLs, errors.
        public static void Reset()
        {
            foreach (GameObject root in s_Roots.ToArray())
            {
                Object.Destroy(root);
            }
            s_Roots.Clear();
            s_DestroyLater.Clear();
            CoroutineRunner.StopAll();
            UIRoot.list.Clear();
            Time.ResetClock();
            Input.Clear();
            Resources.ClearCache();
            Shader.ResetGlobals();
            Screen.ResetScreen();
            Random.ResetSource();
            Application.targetFrameRate = -1;
            Application.backgroundLoadingPriority = ThreadPriority.Normal;
            IsQuit = false;
            s_QuitSent = false;
            OpenedUrls.Clear();
            Errors.Clear();
        }

        // Input.GetKeyDown(key) is true during the next frame.
        public static void PressKey(KeyCode key)
        {
            Input.Press(key);
        }

        // A click as NGUI gives it: OnClick to the object's scripts (UIEventListener.onClick, an enabled UIButton's onClick list).
        public static bool Click(GameObject go)
        {
            bool fired = false;
            if (Object.IsNull(go) || !go.activeInHierarchy)
            {
                return false;
            }
            foreach (MonoBehaviour b in go.m_Components.OfType<MonoBehaviour>().ToArray())
            {
                object result;
                if (!b.m_Destroyed && Lifecycle.TrySend(b, "OnClick", out result))
                {
                    fired |= !(result is bool) || (bool)result;
                }
            }
            return fired;
        }

        // Types text into the object's UIInput, else its UILabel; false if it has neither.
        public static bool Type(GameObject go, string text)
        {
            UIInput input = Object.IsNull(go) ? null : go.GetComponent<UIInput>();
            UILabel label = Object.IsNull(go) ? null : go.GetComponent<UILabel>();
            if (input != null)
            {
                input.value = text;
            }
            else if (label != null)
            {
                label.text = text;
            }
            return input != null || label != null;
        }

        // The object at a path from a root ("UIRoot/LoginUI(Clone)/Enter"), else the one object whose path ends so.
        // "Name[i]" is the i-th active sibling of that name, as the tree listing shows. Null if none or not unique.
        public static GameObject FindPath(string path)
        {
            bool full;
            List<GameObject> found = Match(path, out full);
            return found.Count == 1 || (full && found.Count > 1) ? found[0] : null;
        }

        // Every object FindPath chose from (active ones first).
        public static List<GameObject> FindMatches(string path)
        {
            bool full;
            return Match(path, out full);
        }

        private static List<GameObject> Match(string path, out bool full)
        {
            string[] segs = path.Trim().Trim('/').Split('/');
            List<GameObject> fulls = new List<GameObject>();
            List<GameObject> ends = new List<GameObject>();
            foreach (GameObject go in All())
            {
                Transform t = go.transform;
                int k = segs.Length - 1;
                while (k >= 0 && !ReferenceEquals(t, null) && (t.m_GameObject.name == segs[k] || NodeName(t.m_GameObject) == segs[k]))
                {
                    t = t.m_Parent;
                    k--;
                }
                if (k < 0)
                {
                    (ReferenceEquals(t, null) ? fulls : ends).Add(go);
                }
            }
            full = fulls.Count > 0;
            List<GameObject> result = (full ? fulls : ends).OrderBy(g => g.activeInHierarchy ? 0 : 1).ToList();
            if (result.Count > 1 && result[0].activeInHierarchy)
            {
                result.RemoveAll(g => !g.activeInHierarchy);
            }
            return result;
        }

        // The path FindPath takes back to this object.
        public static string PathOf(GameObject go)
        {
            string path = NodeName(go);
            for (Transform t = go.transform.m_Parent; !ReferenceEquals(t, null); t = t.m_Parent)
            {
                path = NodeName(t.m_GameObject) + "/" + path;
            }
            return path;
        }

        // The name, with [i] when active siblings share it.
        private static string NodeName(GameObject go)
        {
            Transform p = go.transform.m_Parent;
            IEnumerable<GameObject> siblings = ReferenceEquals(p, null) ? s_Roots.ToArray() : p.m_Children.Select(t => t.m_GameObject);
            List<GameObject> same = siblings.Where(s => s.m_ActiveSelf && s.name == go.name).ToList();
            return same.Count > 1 && go.m_ActiveSelf ? go.name + "[" + same.IndexOf(go) + "]" : go.name;
        }

        // GameObject.Find: an active object by name, or by path from a root when the name has '/'.
        internal static GameObject FindActive(string name)
        {
            bool path = name.IndexOf('/') >= 0;
            return All().FirstOrDefault(go => go.activeInHierarchy && (path ? PathOf(go) == name.TrimStart('/') : go.name == name));
        }

        // What the screen shows: active objects two spaces a level, with label texts, sprite names, inputs and buttons.
        public static string Dump(GameObject root = null)
        {
            StringBuilder sb = new StringBuilder();
            if (root != null && !root.activeInHierarchy)
            {
                return NodeName(root) + " (inactive)\n";
            }
            foreach (GameObject r in root != null ? new[] { root } : s_Roots.ToArray())
            {
                DumpNode(r, 0, sb);
            }
            return sb.ToString();
        }

        private static void DumpNode(GameObject go, int depth, StringBuilder sb)
        {
            if (!go.m_ActiveSelf)
            {
                return;
            }
            sb.Append(' ', depth * 2).Append(NodeName(go));
            foreach (string info in go.m_Components.Select(c => c.DumpInfo()).Where(i => i != null))
            {
                sb.Append(' ').Append(info);
            }
            sb.Append('\n');
            foreach (Transform child in go.transform.m_Children)
            {
                DumpNode(child.m_GameObject, depth + 1, sb);
            }
        }
    }
}
