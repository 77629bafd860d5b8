/*
 * Keeps one effect instance per id under this object, loaded from Resources at Prefab/Effect/Id/
 * plus the id. PlayEffect reactivates a cached instance or creates one. StopEffect hides or
 * destroys instances. The m_Effects cache is the state the two methods share.
 */
using System.Collections.Generic;
using UnityEngine;

public class EffectLogic : ComponentBase
{
    private Dictionary<int, GameObject> m_Effects = new Dictionary<int, GameObject>();

    public void PlayEffect(int effectId)
    {
        // Ids of zero or less are ignored.
        if (effectId <= 0)
        {
            return;
        }
        GameObject effect;
        // An entry whose object was destroyed elsewhere compares equal to null in Unity, so it
        // falls through and is reloaded over the stale entry.
        if (m_Effects.TryGetValue(effectId, out effect) && effect != null)
        {
            effect.SetActive(true);
            return;
        }
        GameObject template = Resources.Load("Prefab/Effect/Id/" + effectId) as GameObject;
        if (template == null)
        {
            LogModule.ErrorLog("Effect id not found: " + effectId);
            return;
        }
        // The effect attaches under an EffectPoint child when one exists, and under this object
        // otherwise.
        Transform parent = transform.Find("EffectPoint");
        effect = Object.Instantiate(template, parent != null ? parent : transform);
        effect.name = "Effect_" + effectId;
        effect.SetActive(true);
        m_Effects[effectId] = effect;
    }

    // bDestroy removes the effect; otherwise it is hidden and kept for the next PlayEffect.
    public void StopEffect(int effectId, bool bDestroy, bool bStopAll)
    {
        // The keys are copied because removing entries while enumerating the dictionary would
        // throw.
        List<int> ids = bStopAll ? new List<int>(m_Effects.Keys) : new List<int> { effectId };
        foreach (int id in ids)
        {
            GameObject effect;
            if (!m_Effects.TryGetValue(id, out effect))
            {
                continue;
            }
            // Entries whose object is already gone are dropped even when only hiding was asked
            // for.
            if (effect == null || bDestroy)
            {
                Object.Destroy(effect);
                m_Effects.Remove(id);
            }
            else
            {
                effect.SetActive(false);
            }
        }
    }
}
