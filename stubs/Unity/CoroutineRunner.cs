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
            if (c.m_Done)
            {
                return;
            }
            c.m_Done = true;
            s_All.Remove(c);
            c.m_Owner.m_Coroutines.Remove(c);
        }

        // Runs the coroutine to its next yield and records what it waits for.
        private static void Step(Coroutine c)
        {
            while (!c.m_Done)
            {
                bool more;
                try
                {
                    more = c.m_Routine.MoveNext();
                }
                catch (Exception e)
                {
                    EngineLoop.ReportError(e);
                    more = false;
                }
                if (!more)
                {
                    Finish(c);
                    return;
                }
                object y = c.m_Routine.Current;
                c.m_WaitFor = null;
                c.m_ResumeTime = -1f;
                IEnumerator nested = y as IEnumerator;
                if (nested != null)
                {
                    if (c.m_Owner.m_Destroyed || !c.m_Owner.gameObject.activeInHierarchy)
                    {
                        Stop(c);
                        return;
                    }
                    y = Start(c.m_Owner, nested);
                }
                Coroutine other = y as Coroutine;
                WaitForSeconds seconds = y as WaitForSeconds;
                if (other != null)
                {
                    if (other.m_Done)
                    {
                        continue;
                    }
                    c.m_WaitFor = other;
                    other.m_Waiters.Add(c);
                }
                else if (seconds != null)
                {
                    c.m_ResumeTime = Time.time + seconds.m_Seconds;
                }
                c.m_YieldFrame = Time.frameCount;
                return;
            }
        }

        private static void Finish(Coroutine c)
        {
            Stop(c);
            foreach (Coroutine w in c.m_Waiters.ToArray())
            {
                if (!w.m_Done && w.m_WaitFor == c)
                {
                    w.m_WaitFor = null;
                    Step(w);
                }
            }
            c.m_Waiters.Clear();
        }

        // Once a frame: resumes every coroutine whose wait is over; stops those whose object went inactive.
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
                    continue;
                }
                if (c.m_WaitFor != null)
                {
                    continue;
                }
                bool ready = c.m_YieldFrame < Time.frameCount && Time.time >= c.m_ResumeTime;
                if (ready)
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
