// Stand-in for the Unity engine's UnityEngine.Object: base of everything the engine owns.
using System.Threading;

namespace UnityEngine
{
    public class Object
    {
        private static int s_NextId;
        private readonly int m_InstanceId = Interlocked.Increment(ref s_NextId);
        private string m_Name = "";
        internal bool m_Destroyed;

        public virtual string name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }

        internal static bool IsNull(Object o)
        {
            return ReferenceEquals(o, null) || o.m_Destroyed;
        }

        public static implicit operator bool(Object exists)
        {
            return !IsNull(exists);
        }

        // A destroyed object equals null, as in the engine.
        public static bool operator ==(Object a, Object b)
        {
            return IsNull(a) || IsNull(b) ? IsNull(a) && IsNull(b) : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public override bool Equals(object other)
        {
            return other == null ? IsNull(this) : other is Object && this == (Object)other;
        }

        public override int GetHashCode()
        {
            return m_InstanceId;
        }

        public override string ToString()
        {
            // Uses the short type name, giving "Box (GameObject)", where Unity gives the full
            // name, "Box (UnityEngine.GameObject)".
            return m_Name + " (" + GetType().Name + ")";
        }

        public static T Instantiate<T>(T original, Transform parent = null) where T : Object
        {
            return (T)Cloner.Clone(original, parent);
        }

        public static void Destroy(Object obj)
        {
            if (!IsNull(obj))
            {
                // Destroys at once, where Unity waits until after the current Update loop.
                obj.DestroyNow();
            }
        }

        // Nothing is unloaded between scenes here, so this has nothing to do.
        public static void DontDestroyOnLoad(Object target)
        {
        }

        internal virtual void DestroyNow()
        {
            m_Destroyed = true;
        }
    }
}
