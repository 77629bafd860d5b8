// Stand-in for the Unity engine's Coroutine: one running enumerator of a MonoBehaviour.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour m_Owner;
        internal IEnumerator m_Routine;
        internal bool m_Done;
        // What it waits for: the frame it yielded in (next-frame wait), a game time, or another coroutine.
        internal int m_YieldFrame;
        internal float m_ResumeTime = -1f;
        internal Coroutine m_WaitFor;
        internal readonly List<Coroutine> m_Waiters = new List<Coroutine>();

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            m_Owner = owner;
            m_Routine = routine;
        }
    }
}
