// Stand-in only (no engine counterpart): the engine's player loop and scene, driven by the player program and tests.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;

namespace UnityEngine
{
    public static class EngineLoop
    {
        internal static readonly List<GameObject> Roots = new List<GameObject>();
        private static bool s_QuitSent;

        // Set by Application.Quit; the frame after it sends OnApplicationQuit and the player stops.
        public static bool IsQuit { get; set; }

        public static int Frame
        {
            get { return Time.frameCount; }
        }

        // One frame: time, Start for new scripts, Update, coroutines, LateUpdate, then keys are released.
        public static void Tick(float dt = 1f / 30f)
        {
            Time.Advance(dt);
            foreach (MonoBehaviour b in Live())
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
            Input.s_Down.Clear();
            if (IsQuit && !s_QuitSent)
            {
                s_QuitSent = true;
                foreach (MonoBehaviour b in Live())
                {
                    Lifecycle.Send(b, "OnApplicationQuit");
                }
            }
        }

        private static void SendStarted(string message)
        {
            foreach (MonoBehaviour b in Live())
            {
                if (b.m_Started && b.m_On)
                {
                    Lifecycle.Send(b, message);
                }
            }
        }

        public static void Pause(bool paused)
        {
            foreach (MonoBehaviour b in Live())
            {
                Lifecycle.Send(b, "OnApplicationPause", paused, typeof(bool));
            }
        }

        private static List<MonoBehaviour> Live()
        {
            return All().SelectMany(go => go.m_Components.OfType<MonoBehaviour>()).Where(b => b.m_On).ToList();
        }

        internal static List<GameObject> All()
        {
            return Roots.ToArray().SelectMany(r => r.Tree()).ToList();
        }

        // For tests: a new scene and clock.
        public static void Reset()
        {
            foreach (GameObject root in Roots.ToArray())
            {
                Object.Destroy(root);
            }
            Roots.Clear();
            CoroutineRunner.StopAll();
            UIRoot.list.Clear();
            Time.ResetClock();
            Input.s_Down.Clear();
            Resources.ClearCache();
            Screen.ResetScreen();
            Random.ResetSource();
            Application.targetFrameRate = -1;
            IsQuit = false;
            s_QuitSent = false;
        }

        public static void PressKey(KeyCode key)
        {
            Input.s_Down.Add(key);
        }

        // A click as NGUI gives it: OnClick to the object's scripts; true if one handled it.
        public static bool Click(GameObject go)
        {
            bool fired = false;
            if (go == null || !go.activeInHierarchy)
            {
                return false;
            }
            foreach (MonoBehaviour b in go.m_Components.OfType<MonoBehaviour>().ToArray())
            {
                object result = b.m_Destroyed ? Missing.Value : Lifecycle.Send(b, "OnClick");
                fired |= result != Missing.Value && (!(result is bool) || (bool)result);
            }
            return fired;
        }

        // The object at a path from a root ("UIRoot/LoginUI(Clone)/Enter"), else the one object whose path ends so;
        // null if none or not unique. "Name[i]" is the i-th active sibling of that name, as the tree listing shows.
        // matches: every object it chose from (active ones first).
        public static GameObject FindPath(string path, out List<GameObject> matches)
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
            bool full = fulls.Count > 0;
            matches = (full ? fulls : ends).OrderBy(g => g.activeInHierarchy ? 0 : 1).ToList();
            if (matches.Count > 1 && matches[0].activeInHierarchy)
            {
                matches.RemoveAll(g => !g.activeInHierarchy);
            }
            return matches.Count == 1 || (full && matches.Count > 1) ? matches[0] : null;
        }

        public static string PathOf(GameObject go)
        {
            Transform p = go.transform.m_Parent;
            return (ReferenceEquals(p, null) ? "" : PathOf(p.m_GameObject) + "/") + NodeName(go);
        }

        // The name, with [i] when active siblings share it.
        private static string NodeName(GameObject go)
        {
            Transform p = go.transform.m_Parent;
            IEnumerable<GameObject> siblings = ReferenceEquals(p, null) ? Roots.ToArray() : p.m_Children.Select(t => t.m_GameObject);
            List<GameObject> same = siblings.Where(s => s.m_ActiveSelf && s.name == go.name).ToList();
            return same.Count > 1 && go.m_ActiveSelf ? go.name + "[" + same.IndexOf(go) + "]" : go.name;
        }

        // What the screen shows: active objects two spaces a level, with what their components show.
        public static string Dump(GameObject root = null)
        {
            if (root != null && !root.activeInHierarchy)
            {
                return NodeName(root) + " (inactive)\n";
            }
            StringBuilder sb = new StringBuilder();
            foreach (GameObject r in root != null ? new[] { root } : Roots.ToArray())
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
