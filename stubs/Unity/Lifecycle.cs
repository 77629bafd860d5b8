// Stand-in for the Unity engine's script lifecycle: finds messages by reflection and calls Awake/OnEnable/OnDisable/OnDestroy as objects change.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    internal static class Lifecycle
    {
        private static readonly Dictionary<(Type, string, Type), MethodInfo> s_Methods = new Dictionary<(Type, string, Type), MethodInfo>();

        // On the script's class or its bases, any access level.
        private static MethodInfo Find(Type type, string name, Type argType)
        {
            MethodInfo found;
            if (!s_Methods.TryGetValue((type, name, argType), out found))
            {
                Type[] args = argType == null ? Type.EmptyTypes : new[] { argType };
                for (Type t = type; found == null && t != typeof(MonoBehaviour) && t != typeof(Behaviour); t = t.BaseType)
                {
                    found = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, args);
                }
                s_Methods[(type, name, argType)] = found;
            }
            return found;
        }

        // Missing.Value if the script has no such message. Errors are logged and the loop goes on, as in the engine.
        internal static object Send(Behaviour b, string name, object arg = null, Type argType = null)
        {
            MethodInfo m = Find(b.GetType(), name, argType);
            try
            {
                return m == null ? Missing.Value : m.Invoke(b, argType == null ? null : new[] { arg });
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException ?? e);
                return null;
            }
        }

        internal static void Apply(Behaviour b)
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
            if (on != b.m_On)
            {
                b.m_On = on;
                Send(b, on ? "OnEnable" : "OnDisable");
            }
            if (!act)
            {
                StopCoroutines(b);
            }
        }

        internal static void Refresh(GameObject go)
        {
            if (go.m_Destroyed)
            {
                return;
            }
            foreach (Behaviour b in go.m_Components.OfType<Behaviour>().ToArray())
            {
                Apply(b);
            }
            foreach (Transform child in go.transform.m_Children.ToArray())
            {
                Refresh(child.m_GameObject);
            }
        }

        // OnDisable to all, then OnDestroy to all that woke, then the tree leaves the scene.
        internal static void DestroyTree(GameObject root)
        {
            if (root.m_Dying)
            {
                return;
            }
            List<GameObject> all = root.Tree();
            foreach (GameObject go in all)
            {
                go.m_Dying = true;
            }
            foreach (Component c in all.SelectMany(go => go.m_Components.ToArray()))
            {
                Disable(c);
            }
            foreach (Behaviour b in all.SelectMany(go => go.m_Components.OfType<Behaviour>().ToArray()))
            {
                if (b.m_Awoken && !b.m_Destroyed)
                {
                    Send(b, "OnDestroy");
                }
            }
            Transform t = root.transform;
            if (ReferenceEquals(t.m_Parent, null))
            {
                EngineLoop.Roots.Remove(root);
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
                    StopCoroutines(c);
                    c.m_Destroyed = true;
                }
                go.m_Destroyed = true;
            }
        }

        internal static void DestroyComponent(Component c)
        {
            Disable(c);
            if (c is Behaviour && ((Behaviour)c).m_Awoken)
            {
                Send((Behaviour)c, "OnDestroy");
            }
            StopCoroutines(c);
            // The component leaves the list at once, where Unity removes a destroyed component
            // only after the current Update loop.
            c.m_GameObject.m_Components.Remove(c);
            c.m_Destroyed = true;
        }

        private static void Disable(Component c)
        {
            Behaviour b = c as Behaviour;
            if (b != null && b.m_On)
            {
                b.m_On = false;
                Send(b, "OnDisable");
            }
        }

        private static void StopCoroutines(Component c)
        {
            if (c is MonoBehaviour)
            {
                ((MonoBehaviour)c).StopAllCoroutines();
            }
        }
    }
}
