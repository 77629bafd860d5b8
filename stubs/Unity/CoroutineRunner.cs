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

        // Runs the coroutine to its next yield: WaitForSeconds waits that much game time, anything else a frame.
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
            WaitForSeconds wait = c.m_Routine.Current as WaitForSeconds;
            c.m_ResumeTime = wait == null ? 0f : Time.time + wait.m_Seconds;
            c.m_YieldFrame = Time.frameCount;
        }

        internal static void RunFrame()
        {
            foreach (Coroutine c in s_All.ToArray())
            {
                if (c.m_Done)
                {
                    continue;
                }
                if (c.m_Owner.m_Destroyed || !c.m_Owner.gameObject.activeInHierarchy)
                {
                    Stop(c);
                }
                else if (c.m_YieldFrame < Time.frameCount && Time.time >= c.m_ResumeTime)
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
