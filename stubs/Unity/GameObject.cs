// Stand-in for the Unity engine's GameObject: a named node holding a Transform and components.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class GameObject : Object
    {
        internal readonly List<Component> m_Components = new List<Component>();
        internal bool m_ActiveSelf = true;
        // Set on the root of a loaded view: a template kept outside the scene.
        internal bool m_IsAsset;
        internal bool m_Dying;
        private readonly Transform m_Transform = new Transform();
        private string m_Tag = "Untagged";

        public GameObject(string name) : this(name, false)
        {
        }

        internal GameObject(string name, bool asset)
        {
            this.name = name;
            m_IsAsset = asset;
            m_Transform.m_GameObject = this;
            m_Components.Add(m_Transform);
            if (!asset)
            {
                EngineLoop.Roots.Add(this);
            }
        }

        public Transform transform
        {
            get { return m_Transform; }
        }

        public GameObject gameObject
        {
            get { return this; }
        }

        public string tag
        {
            get { return m_Tag; }
            // Any string is accepted as a tag here and null becomes Untagged, while Unity throws
            // for a tag not defined in the project's tag list.
            set { m_Tag = value ?? "Untagged"; }
        }

        public bool activeSelf
        {
            get { return m_ActiveSelf; }
        }

        // Active itself and all parents, ignoring whether it is in the scene.
        internal bool ActiveChain
        {
            get { return m_ActiveSelf && (ReferenceEquals(m_Transform.m_Parent, null) || m_Transform.m_Parent.m_GameObject.ActiveChain); }
        }

        private bool InScene
        {
            get { return ReferenceEquals(m_Transform.m_Parent, null) ? !m_IsAsset : m_Transform.m_Parent.m_GameObject.InScene; }
        }

        public bool activeInHierarchy
        {
            get { return !m_Destroyed && ActiveChain && InScene; }
        }

        // This object and everything under it, parents first; inactive children's trees only with inactiveToo.
        internal List<GameObject> Tree(bool inactiveToo = true)
        {
            List<GameObject> all = new List<GameObject> { this };
            foreach (Transform child in m_Transform.m_Children)
            {
                if (inactiveToo || child.m_GameObject.m_ActiveSelf)
                {
                    all.AddRange(child.m_GameObject.Tree(inactiveToo));
                }
            }
            return all;
        }

        public void SetActive(bool value)
        {
            if (m_ActiveSelf != value && !m_Destroyed)
            {
                m_ActiveSelf = value;
                Lifecycle.Refresh(this);
            }
        }

        public static GameObject Find(string name)
        {
            // Only the whole name is matched; Unity treats a name containing '/' as a path through
            // the hierarchy.
            return EngineLoop.All().FirstOrDefault(go => go.activeInHierarchy && go.name == name);
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type componentType)
        {
            Component c = CreateComponent(componentType);
            Lifecycle.Refresh(this);
            return c;
        }

        // Without running its messages (while building or copying).
        internal Component CreateComponent(Type componentType)
        {
            Component c = (Component)Activator.CreateInstance(componentType, true);
            c.m_GameObject = this;
            m_Components.Add(c);
            return c;
        }

        public T GetComponent<T>()
        {
            return GetComponents<T>().FirstOrDefault();
        }

        public T[] GetComponents<T>()
        {
            return m_Components.Where(c => !c.m_Destroyed).OfType<T>().ToArray();
        }

        public T GetComponentInChildren<T>(bool includeInactive = false)
        {
            return GetComponentsInChildren<T>(includeInactive).FirstOrDefault();
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            if (!includeInactive && !ActiveChain)
            {
                return new T[0];
            }
            return Tree(includeInactive).SelectMany(go => go.GetComponents<T>()).ToArray();
        }

        internal override void DestroyNow()
        {
            if (!m_Destroyed)
            {
                // The tree is torn down at once, not after the current Update loop as in Unity.
                Lifecycle.DestroyTree(this);
            }
        }
    }
}
