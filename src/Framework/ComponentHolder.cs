using System;
using UnityEngine;

// Carries one ComponentBase on its GameObject and passes the engine's messages on. A copy made by
// Instantiate still points at the original's component, so it binds a fresh one of the same type.
public class ComponentHolder : MonoBehaviour
{
    // Handed over by ComponentFactory while AddComponent runs (Awake may run inside it).
    internal static ComponentBase s_Pending;

    public ComponentBase m_Comp;
    public string m_TypeName;

    public ComponentBase Comp
    {
        get
        {
            EnsureBound();
            return m_Comp;
        }
    }

    internal void Attach(ComponentBase comp)
    {
        m_Comp = comp;
        m_TypeName = comp.GetType().AssemblyQualifiedName;
        comp.Bind(gameObject, this);
    }

    internal void Detach()
    {
        m_Comp = null;
        m_TypeName = null;
    }

    private void EnsureBound()
    {
        if (m_Comp != null && m_Comp.m_Holder == this)
        {
            return;
        }
        if (m_Comp == null && s_Pending != null)
        {
            ComponentBase pending = s_Pending;
            s_Pending = null;
            Attach(pending);
            ComponentFactory.Inst.Track(pending);
            return;
        }
        Type type = m_Comp != null ? m_Comp.GetType() : (string.IsNullOrEmpty(m_TypeName) ? null : Type.GetType(m_TypeName));
        m_Comp = null;
        if (type == null)
        {
            return;
        }
        ComponentBase fresh = (ComponentBase)Activator.CreateInstance(type);
        Attach(fresh);
        ComponentFactory.Inst.Track(fresh);
        fresh.DoAwake();
    }

    private void Awake()
    {
        EnsureBound();
        if (m_Comp != null)
        {
            m_Comp.DoAwake();
        }
    }

    private void OnEnable()
    {
        EnsureBound();
        if (m_Comp != null && m_Comp.m_Awoken && !m_Comp.m_Destroyed)
        {
            m_Comp.OnEnable();
        }
    }

    private void OnDisable()
    {
        if (m_Comp != null && m_Comp.m_Holder == this && m_Comp.m_Awoken && !m_Comp.m_Destroyed)
        {
            m_Comp.OnDisable();
        }
    }

    private void OnDestroy()
    {
        if (m_Comp != null && m_Comp.m_Holder == this)
        {
            ComponentBase comp = m_Comp;
            Detach();
            ComponentFactory.Inst.Untrack(comp);
            comp.DoDestroy();
        }
    }
}
