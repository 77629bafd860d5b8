using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 特效管理：按路径加载特效挂到节点上，按组名统一移除，有时长的特效到时自动移除
/// </summary>
public class EffectManager
{
    private class EffectItem
    {
        public GameObject Effect;
        public string GroupName;
        public float EndTime;
    }

    private static EffectManager m_Instance;

    public static EffectManager Instance
    {
        get
        {
            if (m_Instance == null)
            {
                m_Instance = new EffectManager();
            }
            return m_Instance;
        }
    }

    private List<EffectItem> m_Effects = new List<EffectItem>();

    /// <summary>
    /// Loads the effect at path (Resources), puts a copy under parent and keeps it in groupName.
    /// lifeTime in seconds: 0 or less keeps it until its group is removed. Null when the path has
    /// no effect or there is no parent.
    /// </summary>
    public GameObject CreateEffect(string path, GameObject parent, int lifeTime, string groupName)
    {
        if (parent == null)
        {
            return null;
        }
        GameObject template = Resources.Load(path) as GameObject;
        if (template == null)
        {
            LogModule.ErrorLog("Effect not found: " + path);
            return null;
        }
        GameObject effect = Object.Instantiate(template, parent.transform) as GameObject;
        effect.name = template.name;
        effect.transform.localPosition = Vector3.zero;
        effect.SetActive(true);

        EffectItem item = new EffectItem();
        item.Effect = effect;
        item.GroupName = groupName ?? "";
        item.EndTime = lifeTime > 0 ? Time.time + lifeTime : -1f;
        m_Effects.Add(item);
        return effect;
    }

    public void RemoveByGroupName(string groupName)
    {
        for (int i = m_Effects.Count - 1; i >= 0; i--)
        {
            EffectItem item = m_Effects[i];
            if (item.GroupName != groupName)
            {
                continue;
            }
            if (item.Effect != null)
            {
                Object.Destroy(item.Effect);
            }
            m_Effects.RemoveAt(i);
        }
    }

    /// <summary>
    /// 每帧：去掉已随父节点销毁的特效，销毁到时的特效
    /// </summary>
    public void Update()
    {
        for (int i = m_Effects.Count - 1; i >= 0; i--)
        {
            EffectItem item = m_Effects[i];
            if (item.Effect == null)
            {
                m_Effects.RemoveAt(i);
                continue;
            }
            if (item.EndTime > 0f && Time.time >= item.EndTime)
            {
                Object.Destroy(item.Effect);
                m_Effects.RemoveAt(i);
            }
        }
    }
}
