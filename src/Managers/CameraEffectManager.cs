using System.Collections.Generic;
using UnityEngine;

// Each effect type is a child object named "Effect_{type}".
public class CameraEffectManager : MonoBehaviour
{
    private Dictionary<int, List<float>> m_ShowingParams = new Dictionary<int, List<float>>();

    public bool IsShowing(int type)
    {
        return m_ShowingParams.ContainsKey(type);
    }

    public List<float> GetParams(int type)
    {
        List<float> param;
        m_ShowingParams.TryGetValue(type, out param);
        return param;
    }

    public void Show(int type, List<float> param)
    {
        m_ShowingParams[type] = param != null ? param : new List<float>();
        SetEffectActive(type, true);
    }

    public void Hide(int type)
    {
        m_ShowingParams.Remove(type);
        SetEffectActive(type, false);
    }

    private void SetEffectActive(int type, bool active)
    {
        Transform t = transform.Find("Effect_" + type);
        if (t != null)
        {
            t.gameObject.SetActive(active);
        }
    }
}
