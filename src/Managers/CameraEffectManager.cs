using System.Collections.Generic;
using UnityEngine;

// Each effect type is a child object named "Effect_{type}". The effects have no settings here, so
// the table's parameters are not used.
public class CameraEffectManager : MonoBehaviour
{
    public void Show(int type, List<float> param)
    {
        SetEffectActive(type, true);
    }

    public void Hide(int type)
    {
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
