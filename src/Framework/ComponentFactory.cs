/*
 * A singleton that creates logic components, attaches each through a new ComponentHolder, and
 * keeps a list of the live ones. Lookups scan the holders on the object, not the list; the list
 * serves RemoveAll and is pruned in Track. Removing a component destroys its holder if the holder
 * still points at it, untracks the component, then runs DoDestroy.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ComponentFactory
{
    private static ComponentFactory s_Inst;

    private readonly List<ComponentBase> m_All = new List<ComponentBase>();

    public static ComponentFactory Inst
    {
        get
        {
            if (s_Inst == null)
            {
                s_Inst = new ComponentFactory();
            }
            return s_Inst;
        }
    }

    public T FindComponent<T>(GameObject go) where T : ComponentBase
    {
        return Find(typeof(T), go) as T;
    }

    public T CheckAndCreateComponent<T>(GameObject go) where T : ComponentBase, new()
    {
        if (go == null)
        {
            LogModule.ErrorLog("CheckAndCreateComponent<" + typeof(T).Name + ">: no GameObject");
            return null;
        }
        return (T)CheckAndCreateComponent(typeof(T), go);
    }

    public ComponentBase CheckAndCreateComponent(Type logicType, GameObject go)
    {
        // A type that does not derive from ComponentBase gives null.
        if (go == null || logicType == null || !typeof(ComponentBase).IsAssignableFrom(logicType))
        {
            return null;
        }
        // Find-or-create: a component already on go whose type matches, including a subclass, is
        // returned instead of a new one.
        ComponentBase comp = Find(logicType, go);
        if (comp == null)
        {
            comp = (ComponentBase)Activator.CreateInstance(logicType);
            AddToObject(comp, go);
        }
        return comp;
    }

    // initParam is not used.
    public T GetComponent<T>(GameObject go, object initParam = null) where T : ComponentBase
    {
        return FindComponent<T>(go);
    }

    public void DestroyChildren<T>(GameObject go) where T : ComponentBase
    {
        if (go == null)
        {
            return;
        }
        // The object itself and its children are searched, inactive ones included.
        ComponentHolder[] holders = go.GetComponentsInChildren<ComponentHolder>(true);
        for (int i = 0; i < holders.Length; i++)
        {
            T comp = holders[i].Comp as T;
            if (comp != null)
            {
                RemoveComponent(comp);
            }
        }
    }

    public void RemoveComponent(ComponentBase comp)
    {
        if (comp == null || comp.m_Destroyed)
        {
            return;
        }
        ComponentHolder holder = comp.m_Holder;
        // A holder that points at another component is left alone.
        if (holder != null && holder.m_Comp == comp)
        {
            holder.Detach();
            UnityEngine.Object.Destroy(holder);
        }
        Untrack(comp);
        comp.DoDestroy();
    }

    public void RemoveAll()
    {
        // A copy, because RemoveComponent removes entries from m_All while the loop runs.
        ComponentBase[] all = m_All.ToArray();
        for (int i = 0; i < all.Length; i++)
        {
            RemoveComponent(all[i]);
        }
        m_All.Clear();
    }

    internal void Track(ComponentBase comp)
    {
        // Drop the ones whose objects were destroyed while never woken in the engine.
        for (int i = m_All.Count - 1; i >= 0; i--)
        {
            ComponentBase old = m_All[i];
            if (old.m_Holder != null && old.gameObject == null)
            {
                m_All.RemoveAt(i);
                old.DoDestroy();
            }
        }
        if (!m_All.Contains(comp))
        {
            m_All.Add(comp);
        }
    }

    internal void Untrack(ComponentBase comp)
    {
        m_All.Remove(comp);
    }

    private ComponentBase Find(Type type, GameObject go)
    {
        if (go == null)
        {
            return null;
        }
        ComponentHolder[] holders = go.GetComponents<ComponentHolder>();
        for (int i = 0; i < holders.Length; i++)
        {
            ComponentBase comp = holders[i].Comp;
            // The first live match in holder order wins; destroyed components are passed over.
            if (comp != null && !comp.m_Destroyed && type.IsInstanceOfType(comp))
            {
                return comp;
            }
        }
        return null;
    }

    private void AddToObject(ComponentBase comp, GameObject go)
    {
        // If go is active, the holder's Awake runs inside AddComponent, takes s_Pending, clears
        // it, and binds and tracks the component. The check below sees whether that happened.
        ComponentHolder.s_Pending = comp;
        ComponentHolder holder = go.AddComponent<ComponentHolder>();
        if (ComponentHolder.s_Pending == comp)
        {
            // The object is inactive, so the holder has not woken yet: bind and wake here.
            ComponentHolder.s_Pending = null;
            holder.Attach(comp);
            Track(comp);
        }
        // Safe even when the holder already woke it, since DoAwake returns once m_Awoken is set.
        comp.DoAwake();
    }
}
