using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Full-screen camera effects (FB_CameraEffect rows). Each effect type is a child object named
/// "Effect_{type}" of the manager's object; Show turns it on with the row's parameters, Hide
/// turns it off. HotFixStart gets it from the view Prefab/Logic/CameraEffectManager.
/// </summary>
public class CameraEffectManager : MonoBehaviour
{
    private Dictionary<int, List<float>> m_ShowingParams = new Dictionary<int, List<float>>();

    public bool IsShowing(int type)
    {
        return m_ShowingParams.ContainsKey(type);
    }

    /// <summary>
    /// Parameters the effect is shown with, null when it does not show.
    /// </summary>
    public List<float> GetParams(int type)
    {
        List<float> param;
        m_ShowingParams.TryGetValue(type, out param);
        return param;
    }

    public void Show(int type, List<float> param)
    {
        m_ShowingParams[type] = param != null ? param : new List<float>();
        GameObject effect = FindEffect(type);
        if (effect != null)
        {
            effect.SetActive(true);
        }
    }

    public void Hide(int type)
    {
        m_ShowingParams.Remove(type);
        GameObject effect = FindEffect(type);
        if (effect != null)
        {
            effect.SetActive(false);
        }
    }

    private GameObject FindEffect(int type)
    {
        Transform t = transform.Find("Effect_" + type);
        return t != null ? t.gameObject : null;
    }
}
