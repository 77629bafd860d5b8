using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Binds ComponentBase logic to GameObjects (one ComponentHolder each) and keeps every live one.
/// </summary>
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

    /// <summary>
    /// The T on go, or null.
    /// </summary>
    public T FindComponent<T>(GameObject go) where T : ComponentBase
    {
        if (go == null)
        {
            return null;
        }
        ComponentHolder[] holders = go.GetComponents<ComponentHolder>();
        for (int i = 0; i < holders.Length; i++)
        {
            T comp = holders[i].Comp as T;
            if (comp != null && !comp.m_Destroyed)
            {
                return comp;
            }
        }
        return null;
    }

    /// <summary>
    /// The T on go, or a new one bound to it.
    /// </summary>
    public T CheckAndCreateComponent<T>(GameObject go) where T : ComponentBase, new()
    {
        if (go == null)
        {
            LogModule.ErrorLog("CheckAndCreateComponent<" + typeof(T).Name + ">: no GameObject");
            return null;
        }
        T comp = FindComponent<T>(go);
        if (comp == null)
        {
            comp = new T();
            AddToObject(comp, go);
        }
        return comp;
    }

    /// <summary>
    /// The logicType on go, or a new one (UIManager adds window logic this way).
    /// </summary>
    public ComponentBase CheckAndCreateComponent(Type logicType, GameObject go)
    {
        if (go == null || logicType == null || !typeof(ComponentBase).IsAssignableFrom(logicType))
        {
            return null;
        }
        ComponentHolder[] holders = go.GetComponents<ComponentHolder>();
        for (int i = 0; i < holders.Length; i++)
        {
            ComponentBase found = holders[i].Comp;
            if (found != null && !found.m_Destroyed && logicType.IsInstanceOfType(found))
            {
                return found;
            }
        }
        ComponentBase comp = (ComponentBase)Activator.CreateInstance(logicType);
        AddToObject(comp, go);
        return comp;
    }

    /// <summary>
    /// Same as FindComponent (null when go carries no T); initParam is kept in the component's UserData.
    /// </summary>
    public T GetComponent<T>(GameObject go, object initParam = null) where T : ComponentBase
    {
        T comp = FindComponent<T>(go);
        if (comp != null && initParam != null)
        {
            comp.UserData = initParam;
        }
        return comp;
    }

    /// <summary>
    /// Removes (OnDestroy) every T on go and below it.
    /// </summary>
    public void DestroyChildren<T>(GameObject go) where T : ComponentBase
    {
        if (go == null)
        {
            return;
        }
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

    private void AddToObject(ComponentBase comp, GameObject go)
    {
        ComponentHolder.s_Pending = comp;
        ComponentHolder holder = go.AddComponent<ComponentHolder>();
        if (ComponentHolder.s_Pending == comp)
        {
            // The object is inactive, so the holder has not woken yet: bind here and wake the
            // logic now.
            ComponentHolder.s_Pending = null;
            holder.Attach(comp);
            Track(comp);
        }
        comp.DoAwake();
    }
}
