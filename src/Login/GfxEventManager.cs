/*
 * Per-event multicast dispatcher. Register chains handlers onto one delegate per event type, and
 * FireEvent calls that chain in registration order, doing nothing for types with no handlers.
 */
using System;
using System.Collections.Generic;

public class GfxEventManager
{
    private readonly Dictionary<GfxEventType, Action<object[]>> m_Handlers = new Dictionary<GfxEventType, Action<object[]>>();

    public void Register(GfxEventType e, Action<object[]> handler)
    {
        Action<object[]> handlers;
        m_Handlers.TryGetValue(e, out handlers);
        // A missing key gives null, and null plus handler is just handler; registering the same
        // handler twice makes it run twice.
        m_Handlers[e] = handlers + handler;
    }

    public void FireEvent(GfxEventType e, params object[] args)
    {
        Action<object[]> handlers;
        if (m_Handlers.TryGetValue(e, out handlers))
        {
            handlers(args);
        }
    }
}
