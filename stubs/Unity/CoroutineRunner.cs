// Stand-in for the Unity engine's coroutine scheduler: steps coroutines by what they yielded.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    internal static class CoroutineRunner
    {
        private static readonly List<Coroutine> s_All = new List<Coroutine>();

        internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine)
        {
            Coroutine c = new Coroutine(owner, routine);
            s_All.Add(c);
            owner.m_Coroutines.Add(c);
            Step(c);
            return c;
        }

        internal static void Stop(Coroutine c)
        {
            c.m_Done = true;
            s_All.Remove(c);
            c.m_Owner.m_Coroutines.Remove(c);
        }

        // Runs the coroutine to its next yield: WaitForSeconds waits that much game time, a nested enumerator or
        // coroutine until it ends, anything else a frame.
        private static void Step(Coroutine c)
        {
            bool more = false;
            try
            {
                more = c.m_Routine.MoveNext();
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
            if (!more)
            {
                Stop(c);
                return;
            }
            object current = c.m_Routine.Current;
            c.m_Wait = current is IEnumerator ? Start(c.m_Owner, (IEnumerator)current) : current as Coroutine;
            WaitForSeconds wait = current as WaitForSeconds;
            c.m_ResumeTime = wait == null ? 0f : Time.time + wait.m_Seconds;
            c.m_YieldFrame = Time.frameCount;
        }

        // Newest first, so a coroutine waiting on a nested one goes on in the frame that one ends.
        internal static void RunFrame()
        {
            Coroutine[] all = s_All.ToArray();
            for (int i = all.Length - 1; i >= 0; i--)
            {
                Coroutine c = all[i];
                if (c.m_Done)
                {
                    continue;
                }
                if (c.m_Owner.m_Destroyed || !c.m_Owner.gameObject.activeInHierarchy)
                {
                    Stop(c);
                }
                else if (c.m_YieldFrame < Time.frameCount && Time.time >= c.m_ResumeTime && (c.m_Wait == null || c.m_Wait.m_Done))
                {
                    Step(c);
                }
            }
        }

        internal static void StopAll()
        {
            foreach (Coroutine c in s_All.ToArray())
            {
                Stop(c);
            }
        }
    }
}
