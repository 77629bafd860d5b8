// Stand-in for the Unity engine's script lifecycle: finds messages by reflection and calls Awake/OnEnable/OnDisable/OnDestroy as objects change.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal static class Lifecycle
    {
        private static readonly Dictionary<(Type, string, Type), MethodInfo> s_Methods = new Dictionary<(Type, string, Type), MethodInfo>();

        // The message method of that name on the script's class or its bases, any access level; null if none.
        internal static MethodInfo Find(Type type, string name, Type argType = null)
        {
            (Type, string, Type) key = (type, name, argType);
            MethodInfo found;
            if (s_Methods.TryGetValue(key, out found))
            {
                return found;
            }
            for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour); t = t.BaseType)
            {
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    ParameterInfo[] ps = m.GetParameters();
                    bool fits = argType == null ? ps.Length == 0 : ps.Length == 1 && ps[0].ParameterType == argType;
                    if (m.Name == name && fits && !m.IsGenericMethodDefinition)
                    {
                        found = m;
                        break;
                    }
                }
                if (found != null)
                {
                    break;
                }
            }
            s_Methods[key] = found;
            return found;
        }

        // Calls the message if the script has it; errors are logged and the loop goes on, as in the engine.
        internal static bool Send(Behaviour b, string name, object arg = null, Type argType = null)
        {
            object result;
            return TrySend(b, name, out result, arg, argType);
        }

        // As Send, also giving what the method returned (a returned IEnumerator runs as a coroutine).
        internal static bool TrySend(Behaviour b, string name, out object result, object arg = null, Type argType = null)
        {
            result = null;
            MethodInfo m = Find(b.GetType(), name, argType);
            if (m == null)
            {
                return false;
            }
            try
            {
                result = m.Invoke(b, argType == null ? null : new object[] { arg });
                IEnumerator routine = result as IEnumerator;
                MonoBehaviour mb = b as MonoBehaviour;
                if (routine != null && mb != null)
                {
                    mb.StartCoroutine(routine);
                }
            }
            catch (TargetInvocationException e)
            {
                EngineLoop.ReportError(e.InnerException ?? e);
            }
            return true;
        }

        private static void Apply(Behaviour b)
        {
            if (b.m_Destroyed)
            {
                return;
            }
            GameObject go = b.m_GameObject;
            if (!b.m_Awoken && go.activeInHierarchy)
            {
                b.m_Awoken = true;
                Send(b, "Awake");
            }
            bool act = !b.m_Destroyed && go.activeInHierarchy;
            bool on = act && b.enabled;
            if (on && !b.m_On)
            {
                b.m_On = true;
                Send(b, "OnEnable");
            }
            else if (!on && b.m_On)
            {
                b.m_On = false;
                Send(b, "OnDisable");
            }
            MonoBehaviour mb = b as MonoBehaviour;
            if (!act && mb != null && mb.m_Coroutines.Count > 0)
            {
                mb.StopAllCoroutines();
            }
        }

        internal static void RefreshBehaviour(Behaviour b)
        {
            Apply(b);
        }

        // Brings every script under go in line with its active state.
        internal static void Refresh(GameObject go)
        {
            if (go.m_Destroyed)
            {
                return;
            }
            foreach (Component c in go.m_Components.ToArray())
            {
                Behaviour b = c as Behaviour;
                if (b != null)
                {
                    Apply(b);
                }
            }
            foreach (Transform child in go.transform.m_Children.ToArray())
            {
                Refresh(child.m_GameObject);
            }
        }

        private static void Collect(GameObject go, List<GameObject> all)
        {
            all.Add(go);
            foreach (Transform child in go.transform.m_Children)
            {
                Collect(child.m_GameObject, all);
            }
        }

        internal static void DestroyTree(GameObject root)
        {
            if (root.m_Dying)
            {
                return;
            }
            List<GameObject> all = new List<GameObject>();
            Collect(root, all);
            foreach (GameObject go in all)
            {
                go.m_Dying = true;
            }
            foreach (GameObject go in all)
            {
                foreach (Component c in go.m_Components.ToArray())
                {
                    Behaviour b = c as Behaviour;
                    if (b != null && b.m_On)
                    {
                        b.m_On = false;
                        Send(b, "OnDisable");
                    }
                }
            }
            foreach (GameObject go in all)
            {
                foreach (Component c in go.m_Components.ToArray())
                {
                    Behaviour b = c as Behaviour;
                    if (b != null && b.m_Awoken && !b.m_Destroyed)
                    {
                        Send(b, "OnDestroy");
                    }
                }
            }
            Transform t = root.transform;
            if (ReferenceEquals(t.m_Parent, null))
            {
                EngineLoop.RemoveRoot(root);
            }
            else
            {
                t.m_Parent.m_Children.Remove(t);
                t.m_Parent = null;
            }
            foreach (GameObject go in all)
            {
                foreach (Component c in go.m_Components)
                {
                    MonoBehaviour mb = c as MonoBehaviour;
                    if (mb != null)
                    {
                        mb.StopAllCoroutines();
                    }
                    c.m_Destroyed = true;
                }
                go.m_Destroyed = true;
            }
        }

        internal static void DestroyComponent(Component c)
        {
            Behaviour b = c as Behaviour;
            if (b != null)
            {
                if (b.m_On)
                {
                    b.m_On = false;
                    Send(b, "OnDisable");
                }
                if (b.m_Awoken)
                {
                    Send(b, "OnDestroy");
                }
                MonoBehaviour mb = b as MonoBehaviour;
                if (mb != null)
                {
                    mb.StopAllCoroutines();
                }
            }
            c.m_GameObject.m_Components.Remove(c);
            c.m_Destroyed = true;
        }
    }
}
