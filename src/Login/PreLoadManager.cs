using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Loads ahead what the next screens need, so they open without a wait: the loading window's view
/// and the effect counts the role animations ask for.
/// </summary>
public class PreLoadManager
{
    public const string LoadingUIPath = "UI/ConnectingUI";

    private readonly Dictionary<string, GameObject> m_Views = new Dictionary<string, GameObject>();
    private readonly Dictionary<int, int> m_AnimEffects = new Dictionary<int, int>();

    public void PreLoadUILoading()
    {
        if (!m_Views.ContainsKey(LoadingUIPath))
        {
            m_Views[LoadingUIPath] = Resources.Load(LoadingUIPath) as GameObject;
        }
    }

    /// <summary>Keeps the largest effect count asked for each animation.</summary>
    public void PreloadEffectForAnim(int animId, int count)
    {
        int old;
        if (!m_AnimEffects.TryGetValue(animId, out old) || old < count)
        {
            m_AnimEffects[animId] = count;
        }
    }
}
