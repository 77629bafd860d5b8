/*
 * Base of logic objects that live outside the engine's component list and reach their GameObject
 * through a ComponentHolder. ComponentFactory creates and binds them. DoAwake and DoDestroy let
 * Awake and OnDestroy run at most once, and OnDestroy runs only after Awake. Timers made through
 * this base are recorded, so DoDestroy can remove them.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

// Hot-fix logic bound to a GameObject through a ComponentHolder; Update runs only after
// CreateUpdateTimer (or through GameManager, IsObj) and while the object is active.
public class ComponentBase
{
    private GameObject m_GameObject;
    /// <summary>
    /// Ids from CreateAndAddTimer, all removed by DoDestroy.
    /// </summary>
    private readonly List<int> m_TimerIds = new List<int>();
    /// <summary>
    /// -1 while no frame timer is held.
    /// </summary>
    private int m_UpdateTimerId = -1;

    /// <summary>
    /// Set by DoAwake. It gates Update here, and the engine callbacks in ComponentHolder.
    /// </summary>
    internal bool m_Awoken;
    internal bool m_Destroyed;
    internal ComponentHolder m_Holder;

    public bool IsObj { get; set; }

    public GameObject gameObject
    {
        get { return m_GameObject; }
    }

    public Transform transform
    {
        get { return m_GameObject != null ? m_GameObject.transform : null; }
    }

    public bool IsDestroyed
    {
        get { return m_Destroyed; }
    }

    internal void Bind(GameObject go, ComponentHolder holder)
    {
        m_GameObject = go;
        m_Holder = holder;
    }

    public virtual void Awake()
    {
    }

    public virtual void OnEnable()
    {
    }

    public virtual void OnDisable()
    {
    }

    public virtual void OnDestroy()
    {
    }

    public virtual void Update()
    {
    }

    public AttributeList GetAttrList()
    {
        return m_GameObject != null ? m_GameObject.GetComponent<AttributeList>() : null;
    }

    /// <summary>
    /// Finds or creates a T on go and returns null when go is null; with bUpdate the component also
    /// gets a frame timer for Update.
    /// </summary>
    public T CheckAndAddComp<T>(GameObject go, bool bUpdate = false) where T : ComponentBase, new()
    {
        T comp = ComponentFactory.Inst.CheckAndCreateComponent<T>(go);
        if (comp != null && bUpdate)
        {
            comp.CreateUpdateTimer(UpdateTimerType.FRAME);
        }
        return comp;
    }

    public void SetRootObjActive(bool active)
    {
        UIChecker.SetActive(m_GameObject, active);
    }

    public static GameObject Instantiate(GameObject original)
    {
        return UnityEngine.Object.Instantiate(original);
    }

    public static GameObject Instantiate(GameObject original, Transform parent)
    {
        return UnityEngine.Object.Instantiate(original, parent);
    }

    public static void Destroy(UnityEngine.Object obj)
    {
        if (obj == null)
        {
            return;
        }
        // The hot-fix logic on and below a GameObject goes first (OnDestroy now).
        ComponentFactory.Inst.DestroyChildren<ComponentBase>(obj as GameObject);
        UnityEngine.Object.Destroy(obj);
    }

    public void CreateUpdateTimer(UpdateTimerType type)
    {
        // Skips a destroyed component, and skips one whose update timer is still live, so repeated
        // calls never add a second update. Only FRAME makes a timer.
        if (m_Destroyed || (m_UpdateTimerId != -1 && TimerManager.Inst.HasTimer(m_UpdateTimerId)))
        {
            return;
        }
        if (type == UpdateTimerType.FRAME)
        {
            m_UpdateTimerId = TimerManager.Inst.AddFrameTimer(OnFrameTimer, null);
        }
    }

    public int CreateAndAddTimer(float delay, float interval, int repeat, bool bRunNow, Action<object> callback, object param)
    {
        if (m_Destroyed)
        {
            return -1;
        }
        int id = TimerManager.Inst.AddTimer(delay, interval, repeat, bRunNow, callback, param);
        // Only ids that TimerManager reports as live are recorded, so DoDestroy removes only real
        // timers.
        if (TimerManager.Inst.HasTimer(id))
        {
            m_TimerIds.Add(id);
        }
        return id;
    }

    public void RemoveTimer(int timerId)
    {
        m_TimerIds.Remove(timerId);
        TimerManager.Inst.RemoveTimer(timerId);
    }

    public void ProcessUpdate()
    {
        // A component with no GameObject still updates; one bound to an inactive object does not.
        if (!m_Destroyed && m_Awoken && (m_GameObject == null || m_GameObject.activeInHierarchy))
        {
            Update();
        }
    }

    private void OnFrameTimer(object param)
    {
        if (m_Holder != null && m_GameObject == null)
        {
            // Its object was destroyed before it ever woke in the engine.
            ComponentFactory.Inst.RemoveComponent(this);
            return;
        }
        // Components GameManager updates itself are left to it.
        if (!IsObj)
        {
            ProcessUpdate();
        }
    }

    internal void DoAwake()
    {
        if (m_Awoken || m_Destroyed)
        {
            return;
        }
        m_Awoken = true;
        Awake();
    }

    internal void DoDestroy()
    {
        if (m_Destroyed)
        {
            return;
        }
        // The flag is set first, so a re-entrant call returns at once. Timers are removed before
        // OnDestroy, and a component that never woke gets no OnDestroy.
        m_Destroyed = true;
        for (int i = 0; i < m_TimerIds.Count; i++)
        {
            TimerManager.Inst.RemoveTimer(m_TimerIds[i]);
        }
        m_TimerIds.Clear();
        if (m_UpdateTimerId != -1)
        {
            TimerManager.Inst.RemoveTimer(m_UpdateTimerId);
            m_UpdateTimerId = -1;
        }
        if (m_Awoken)
        {
            OnDestroy();
        }
    }
}
