using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The event bus between the main program and the hot-fix code.
/// </summary>
public class GfxEventManager
{
    private readonly Dictionary<GfxEventType, List<Action<object[]>>> m_Handlers = new Dictionary<GfxEventType, List<Action<object[]>>>();

    public void Register(GfxEventType e, Action<object[]> handler)
    {
        List<Action<object[]>> list;
        if (!m_Handlers.TryGetValue(e, out list))
        {
            list = new List<Action<object[]>>();
            m_Handlers[e] = list;
        }
        if (!list.Contains(handler))
        {
            list.Add(handler);
        }
    }

    public void FireEvent(GfxEventType e, params object[] args)
    {
        List<Action<object[]>> list;
        if (!m_Handlers.TryGetValue(e, out list))
        {
            return;
        }
        foreach (Action<object[]> handler in list.ToArray())
        {
            try
            {
                handler(args);
            }
            catch (Exception ex)
            {
                Debug.LogError(string.Format("GfxEvent {0}: {1}", e, ex));
            }
        }
    }
}
