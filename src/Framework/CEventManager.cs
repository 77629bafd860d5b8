/*
 * A lazily created singleton that maps each event type to a list of delegates. Fire copies the
 * list first, so a handler that registers or unregisters during a fire affects only later fires.
 * Each handler runs under its own try, so a throwing handler is logged and the rest still run.
 */
using System;
using System.Collections.Generic;

// A handler is held once however often it is registered; FireEvent(e, arg) also calls the plain handlers.
public class CEventManager
{
    private static CEventManager s_Instance;

    private readonly Dictionary<EEventType, List<Delegate>> m_Handlers = new Dictionary<EEventType, List<Delegate>>();

    public static CEventManager Instance
    {
        get
        {
            if (s_Instance == null)
            {
                s_Instance = new CEventManager();
            }
            return s_Instance;
        }
    }

    public void RegisterEvent(EEventType e, Action handler)
    {
        Add(e, handler);
    }

    public void RegisterEvent<T>(EEventType e, Action<T> handler)
    {
        Add(e, handler);
    }

    public void UnRegisterEvent(EEventType e, Action handler)
    {
        Remove(e, handler);
    }

    public void UnRegisterEvent<T>(EEventType e, Action<T> handler)
    {
        Remove(e, handler);
    }

    public void FireEvent(EEventType e)
    {
        // The plain overload calls only Action handlers; Action<T> handlers fail the cast and are
        // skipped.
        Delegate[] handlers = Snapshot(e);
        for (int i = 0; i < handlers.Length; i++)
        {
            Invoke(e, handlers[i] as Action);
        }
    }

    public void FireEvent<T>(EEventType e, T arg)
    {
        Delegate[] handlers = Snapshot(e);
        for (int i = 0; i < handlers.Length; i++)
        {
            Action<T> withArg = handlers[i] as Action<T>;
            // For FireEvent<int>, Action<int> and Action handlers run. An Action<string> matches
            // neither cast, becomes null, and Invoke skips it.
            Invoke(e, withArg != null ? () => withArg(arg) : handlers[i] as Action);
        }
    }

    private void Add(EEventType e, Delegate handler)
    {
        if (handler == null)
        {
            return;
        }
        List<Delegate> list;
        if (!m_Handlers.TryGetValue(e, out list))
        {
            list = new List<Delegate>();
            m_Handlers.Add(e, list);
        }
        // Contains uses delegate equality, so the same method on the same target counts as one
        // handler.
        if (!list.Contains(handler))
        {
            list.Add(handler);
        }
    }

    private void Remove(EEventType e, Delegate handler)
    {
        List<Delegate> list;
        if (handler != null && m_Handlers.TryGetValue(e, out list))
        {
            list.Remove(handler);
        }
    }

    private Delegate[] Snapshot(EEventType e)
    {
        List<Delegate> list;
        return m_Handlers.TryGetValue(e, out list) ? list.ToArray() : new Delegate[0];
    }

    private static void Invoke(EEventType e, Action call)
    {
        if (call == null)
        {
            return;
        }
        try
        {
            call();
        }
        catch (Exception ex)
        {
            LogModule.ErrorLog(e + " handler: " + ex);
        }
    }
}
