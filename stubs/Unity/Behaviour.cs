// Stand-in for the Unity engine's Behaviour: a component that can be enabled or disabled.
namespace UnityEngine
{
    public class Behaviour : Component
    {
        internal bool m_Enabled = true;
        // Lifecycle state, kept by the player loop (never copied by Instantiate).
        internal bool m_Awoken;
        internal bool m_On;
        internal bool m_Started;

        public bool enabled
        {
            get { return m_Enabled; }
            set
            {
                if (m_Enabled != value)
                {
                    m_Enabled = value;
                    if (!m_Destroyed && !ReferenceEquals(m_GameObject, null))
                    {
                        Lifecycle.Apply(this);
                    }
                }
            }
        }
    }
}
