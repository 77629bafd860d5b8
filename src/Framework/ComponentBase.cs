using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Hot-fix logic component: a plain class bound to a GameObject through a ComponentHolder.
/// Awake runs when it is bound; OnEnable/OnDisable follow the object's active state (OnEnable right
/// after Awake when the object is active); OnDestroy when the object or the component is removed.
/// Update runs once a frame after CreateUpdateTimer(FRAME) (or CheckAndAddComp(go, true)), or
/// through GameManager.AddComponentBase, and only while the object is active.
/// </summary>
public class ComponentBase
{
    private GameObject m_GameObject;
    private readonly List<int> m_TimerIds = new List<int>();
    private int m_UpdateTimerId = -1;

    internal bool m_Awoken;
    internal bool m_Destroyed;
    internal ComponentHolder m_Holder;

    public bool IsObj { get; set; }

    /// <summary>
    /// The optional second argument of ComponentFactory.GetComponent.
    /// </summary>
    public object UserData { get; set; }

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
        if (m_GameObject == null)
        {
            return null;
        }
        return m_GameObject.GetComponent<AttributeList>();
    }

    /// <summary>
    /// Gets the T on go, or adds one (its Awake runs now). bUpdate: T's Update runs every frame.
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
        if (m_GameObject != null && m_GameObject.activeSelf != active)
        {
            m_GameObject.SetActive(active);
        }
    }

    public static GameObject Instantiate(GameObject original)
    {
        return UnityEngine.Object.Instantiate(original) as GameObject;
    }

    public static GameObject Instantiate(GameObject original, Transform parent)
    {
        return UnityEngine.Object.Instantiate(original, parent) as GameObject;
    }

    /// <summary>
    /// For a GameObject the hot-fix logic on it and below it is removed first (OnDestroy now).
    /// </summary>
    public static void Destroy(UnityEngine.Object obj)
    {
        if (obj == null)
        {
            return;
        }
        GameObject go = obj as GameObject;
        if (go != null)
        {
            ComponentFactory.Inst.DestroyChildren<ComponentBase>(go);
        }
        UnityEngine.Object.Destroy(obj);
    }

    /// <summary>
    /// Runs Update every frame from TimerManager. A second call keeps the one timer.
    /// </summary>
    public void CreateUpdateTimer(UpdateTimerType type)
    {
        if (m_Destroyed || (m_UpdateTimerId != -1 && TimerManager.Inst.HasTimer(m_UpdateTimerId)))
        {
            return;
        }
        if (type == UpdateTimerType.FRAME)
        {
            m_UpdateTimerId = TimerManager.Inst.AddFrameTimer(OnFrameTimer, null);
        }
    }

    /// <summary>
    /// A timer owned by this component (removed with it). Returns the timer id.
    /// </summary>
    public int CreateAndAddTimer(float delay, float interval, int repeat, bool bRunNow, Action<object> callback, object param)
    {
        if (m_Destroyed)
        {
            return -1;
        }
        int id = TimerManager.Inst.AddTimer(delay, interval, repeat, bRunNow, callback, param);
        if (id != -1 && TimerManager.Inst.HasTimer(id))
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
        if (m_Destroyed || !m_Awoken)
        {
            return;
        }
        if (m_GameObject != null && !m_GameObject.activeInHierarchy)
        {
            return;
        }
        Update();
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
