// Stand-in for the Unity engine's Coroutine: one running enumerator of a MonoBehaviour.
using System.Collections;

namespace UnityEngine
{
    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour m_Owner;
        internal readonly IEnumerator m_Routine;
        internal bool m_Done;
        // It goes on after the frame it yielded in, once game time reaches m_ResumeTime.
        internal int m_YieldFrame;
        internal float m_ResumeTime;
        internal Coroutine m_Wait;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            m_Owner = owner;
            m_Routine = routine;
        }
    }
}
