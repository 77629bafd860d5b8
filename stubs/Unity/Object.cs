// Stand-in for the Unity engine's UnityEngine.Object: base of everything the engine owns.
using System;
using System.Threading;

namespace UnityEngine
{
    public class Object
    {
        private static int s_NextId;
        private int m_InstanceId = Interlocked.Increment(ref s_NextId);
        private string m_Name = "";
        internal bool m_Destroyed;
        internal bool m_DontDestroy;

        public virtual string name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }

        public int GetInstanceID()
        {
            return m_InstanceId;
        }

        internal static bool IsNull(Object o)
        {
            return ReferenceEquals(o, null) || o.m_Destroyed;
        }

        public static implicit operator bool(Object exists)
        {
            return !IsNull(exists);
        }

        public static bool operator ==(Object a, Object b)
        {
            bool an = IsNull(a);
            bool bn = IsNull(b);
            if (an || bn)
            {
                return an && bn;
            }
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public override bool Equals(object other)
        {
            if (other == null)
            {
                return IsNull(this);
            }
            Object o = other as Object;
            return !ReferenceEquals(o, null) && this == o;
        }

        public override int GetHashCode()
        {
            return m_InstanceId;
        }

        public override string ToString()
        {
            return m_Name + " (" + GetType().Name + ")";
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            return (T)Cloner.Clone(original, null);
        }

        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            return (T)Cloner.Clone(original, parent);
        }

        public static Object Instantiate(Object original)
        {
            return Cloner.Clone(original, null);
        }

        public static Object Instantiate(Object original, Transform parent)
        {
            return Cloner.Clone(original, parent);
        }

        public static void Destroy(Object obj)
        {
            Destroy(obj, 0f);
        }

        // Destroys now, or after t seconds of game time.
        public static void Destroy(Object obj, float t)
        {
            if (IsNull(obj))
            {
                return;
            }
            if (t > 0f)
            {
                EngineLoop.DestroyLater(obj, Time.time + t);
                return;
            }
            obj.DestroyNow();
        }

        public static void DestroyImmediate(Object obj)
        {
            Destroy(obj, 0f);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            if (!IsNull(target))
            {
                target.m_DontDestroy = true;
            }
        }

        internal virtual void DestroyNow()
        {
            m_Destroyed = true;
        }

        // A plain copy for objects that are not GameObjects or components.
        internal virtual Object CloneAsset()
        {
            Object copy = (Object)MemberwiseClone();
            copy.m_InstanceId = Interlocked.Increment(ref s_NextId);
            copy.m_Name = m_Name + "(Clone)";
            return copy;
        }
    }
}
