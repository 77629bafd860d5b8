/*
 * Global, lazily created registry of effect copies tagged by group name. CreateEffect loads a
 * Resources prefab, instantiates it at the parent's origin and records it under its group.
 * RemoveByGroupName destroys and forgets every copy in a group.
 */
using System.Collections.Generic;
using UnityEngine;

public class EffectManager
{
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

    /// <summary>
    /// A list rather than a dictionary, so one group can hold many copies and insertion order is
    /// kept.
    /// </summary>
    private List<KeyValuePair<string, GameObject>> m_Effects = new List<KeyValuePair<string, GameObject>>();

    // The copy stays until its group is removed (no caller gives a lifeTime).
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
        GameObject effect = Object.Instantiate(template, parent.transform);
        // Reusing the template's name drops the "(Clone)" suffix that Instantiate adds.
        effect.name = template.name;
        effect.transform.localPosition = Vector3.zero;
        effect.SetActive(true);
        // A null group name is stored as an empty name.
        m_Effects.Add(new KeyValuePair<string, GameObject>(groupName ?? "", effect));
        return effect;
    }

    public void RemoveByGroupName(string groupName)
    {
        // Copies are destroyed first and removed afterwards, because removing from the list inside
        // the foreach would throw.
        foreach (KeyValuePair<string, GameObject> item in m_Effects)
        {
            if (item.Key == groupName)
            {
                Object.Destroy(item.Value);
            }
        }
        m_Effects.RemoveAll(item => item.Key == groupName);
    }

    public void Update()
    {
    }
}
