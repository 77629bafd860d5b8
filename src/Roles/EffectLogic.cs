using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 模型身上的特效：按特效 id 播放、停止，挂在模型的 EffectPoint 节点下
/// </summary>
public class EffectLogic : ComponentBase
{
    public const string EffectPathRoot = "Prefab/Effect/Id/";

    private Dictionary<int, GameObject> m_Effects = new Dictionary<int, GameObject>();

    /// <summary>
    /// Plays effect id (ids of 0 or less are none). A hidden copy of the same id is shown again;
    /// otherwise Prefab/Effect/Id/&lt;id&gt; is loaded.
    /// </summary>
    public void PlayEffect(int effectId)
    {
        if (effectId <= 0)
        {
            return;
        }
        GameObject effect;
        if (m_Effects.TryGetValue(effectId, out effect) && effect != null)
        {
            effect.SetActive(true);
            return;
        }
        GameObject template = Resources.Load(EffectPathRoot + effectId) as GameObject;
        if (template == null)
        {
            LogModule.ErrorLog("Effect id not found: " + effectId);
            return;
        }
        Transform parent = transform.Find("EffectPoint");
        if (parent == null)
        {
            parent = transform;
        }
        effect = Object.Instantiate(template, parent) as GameObject;
        effect.name = "Effect_" + effectId;
        effect.SetActive(true);
        m_Effects[effectId] = effect;
    }

    /// <summary>
    /// bDestroy removes the effect; otherwise it is hidden and kept for the next PlayEffect.
    /// bStopAll stops every effect on the model, not only effectId.
    /// </summary>
    public void StopEffect(int effectId, bool bDestroy, bool bStopAll)
    {
        List<int> ids = new List<int>();
        if (bStopAll)
        {
            ids.AddRange(m_Effects.Keys);
        }
        else if (m_Effects.ContainsKey(effectId))
        {
            ids.Add(effectId);
        }
        for (int i = 0; i < ids.Count; i++)
        {
            GameObject effect = m_Effects[ids[i]];
            if (effect == null)
            {
                m_Effects.Remove(ids[i]);
            }
            else if (bDestroy)
            {
                Object.Destroy(effect);
                m_Effects.Remove(ids[i]);
            }
            else
            {
                effect.SetActive(false);
            }
        }
    }

    public override void OnDestroy()
    {
        m_Effects.Clear();
    }
}
