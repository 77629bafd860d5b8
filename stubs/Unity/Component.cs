// Stand-in for the Unity engine's Component: something attached to a GameObject.
namespace UnityEngine
{
    public class Component : Object
    {
        internal GameObject m_GameObject;

        public GameObject gameObject
        {
            get { return m_GameObject; }
        }

        public Transform transform
        {
            get { return m_GameObject == null ? null : m_GameObject.transform; }
        }

        public override string name
        {
            // With no GameObject set, this gives an empty string. In Unity a component always has
            // one, and reading the name of a destroyed one throws.
            get { return ReferenceEquals(m_GameObject, null) ? "" : m_GameObject.name; }
            set { m_GameObject.name = value; }
        }

        public string tag
        {
            get { return m_GameObject.tag; }
            set { m_GameObject.tag = value; }
        }

        public T GetComponent<T>()
        {
            return m_GameObject.GetComponent<T>();
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            return m_GameObject.GetComponentsInChildren<T>(includeInactive);
        }

        // What the player's tree listing shows for this component (null = nothing).
        internal virtual string DumpInfo()
        {
            return null;
        }

        internal override void DestroyNow()
        {
            if (this is Transform)
            {
                Debug.LogError("Can't destroy Transform component of " + name);
            }
            else if (!m_Destroyed)
            {
                Lifecycle.DestroyComponent(this);
            }
        }
    }
}
