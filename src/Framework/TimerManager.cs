/*
 * Schedules callbacks against game time. One Update call per frame drives them, using either
 * Unity's Time.time or a clock the caller supplies. Timers live in a list for ordered ticking and
 * in a dictionary for lookup by id. RemoveTimer clears both and flags the timer, so a tick already
 * underway skips it. Each tick walks a copy of the list, so callbacks may add or remove timers
 * while it runs.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

// Game-time timers ticked once a frame: a timer first fires `delay` seconds after it was added, then
// every `interval`, `repeat` times in all (-1 = until removed), at most once per Update. Frame timers
// fire on every Update.
public class TimerManager
{
    private static TimerManager s_Inst;

    private readonly List<GameTimer> m_Timers = new List<GameTimer>();
    private readonly Dictionary<int, GameTimer> m_ById = new Dictionary<int, GameTimer>();
    private readonly List<GameTimer> m_Snapshot = new List<GameTimer>();
    /// <summary>
    /// Ids start at 1 and only grow, so -1, which is returned for a null callback, is never a live
    /// id.
    /// </summary>
    private int m_NextId = 1;
    private float m_Now;
    private bool m_HasClock;
    private bool m_EngineClock;

    public static TimerManager Inst
    {
        get
        {
            if (s_Inst == null)
            {
                s_Inst = new TimerManager();
            }
            return s_Inst;
        }
    }

    /// <summary>
    /// After Update(float), the manual clock holds until the next tick; otherwise Time.time is read
    /// and first passed to Rebase in case it went back.
    /// </summary>
    private float Now
    {
        get
        {
            if (m_HasClock && !m_EngineClock)
            {
                return m_Now;
            }
            float now = Time.time;
            Rebase(now);
            return now;
        }
    }

    // bRunNow: also fire once right away (it counts toward repeat).
    public int AddTimer(float delay, float interval, int repeat, bool bRunNow, Action<object> callback, object param)
    {
        if (callback == null)
        {
            return -1;
        }
        GameTimer timer = Add(callback, param);
        // A negative delay or interval counts as zero, so the timer is due on the next tick.
        timer.NextTime = Now + Math.Max(0f, delay);
        timer.Interval = Math.Max(0f, interval);
        // Any negative repeat never ends, since Fire only removes a timer when Repeat is above
        // zero.
        timer.Repeat = repeat == 0 ? 1 : repeat;
        if (bRunNow)
        {
            // An immediate fire leaves NextTime alone: delay 1, interval 2, repeat 3 added at t=10
            // fires at 10, 11 and 13.
            Fire(timer, false);
        }
        return timer.Id;
    }

    public int AddFrameTimer(Action<object> callback, object param)
    {
        if (callback == null)
        {
            return -1;
        }
        GameTimer timer = Add(callback, param);
        timer.IsFrame = true;
        timer.Repeat = -1;
        return timer.Id;
    }

    public bool RemoveTimer(int timerId)
    {
        GameTimer timer;
        if (!m_ById.TryGetValue(timerId, out timer))
        {
            return false;
        }
        timer.Removed = true;
        m_ById.Remove(timerId);
        m_Timers.Remove(timer);
        return true;
    }

    public bool HasTimer(int timerId)
    {
        return m_ById.ContainsKey(timerId);
    }

    public void Update()
    {
        Run(Time.time);
        m_EngineClock = true;
    }

    public void Update(float now)
    {
        Run(now);
        m_EngineClock = false;
    }

    // When the clock was set back (a new session), each wait keeps what was left of it.
    private void Rebase(float now)
    {
        if (m_HasClock && now < m_Now)
        {
            float back = m_Now - now;
            for (int i = 0; i < m_Timers.Count; i++)
            {
                // E.g. with m_Now 100 and now 5, a timer due at 103 moves to 8, still 3 seconds
                // away.
                m_Timers[i].NextTime -= back;
            }
            m_Now = now;
        }
    }

    private GameTimer Add(Action<object> callback, object param)
    {
        GameTimer timer = new GameTimer();
        timer.Id = m_NextId++;
        timer.Callback = callback;
        timer.Param = param;
        m_Timers.Add(timer);
        m_ById.Add(timer.Id, timer);
        return timer;
    }

    private void Run(float now)
    {
        Rebase(now);
        m_Now = now;
        m_HasClock = true;
        m_Snapshot.Clear();
        m_Snapshot.AddRange(m_Timers);
        for (int i = 0; i < m_Snapshot.Count; i++)
        {
            GameTimer timer = m_Snapshot[i];
            if (timer.Removed)
            {
                continue;
            }
            if (timer.IsFrame)
            {
                Fire(timer, false);
            }
            else if (now >= timer.NextTime)
            {
                Fire(timer, true);
            }
        }
        m_Snapshot.Clear();
    }

    private void Fire(GameTimer timer, bool bScheduled)
    {
        timer.Count++;
        // Removal comes before the callback, so HasTimer reports false inside the final call.
        if (timer.Repeat > 0 && timer.Count >= timer.Repeat)
        {
            RemoveTimer(timer.Id);
        }
        else if (bScheduled)
        {
            // Advancing from NextTime, not from now, keeps the period from drifting with frame
            // timing.
            timer.NextTime += timer.Interval;
        }
        try
        {
            timer.Callback(timer.Param);
        }
        catch (Exception e)
        {
            LogModule.ErrorLog("timer " + timer.Id + ": " + e);
        }
    }
}
