using System;
using UnityEngine;

/// <summary>
/// The pop-up and close effects of panels. Without rendering they are instant: the panel is shown
/// at full size, or hidden and the caller told.
/// </summary>
public static class UIAnimationUtil
{
    public const int PopScale = 1;

    /// <summary>Shows go with pop effect `type` (1 = scale up); `reverse` plays it closing instead.</summary>
    public static void AddPopUIAnimation(int type, GameObject go, bool reverse)
    {
        if (go == null)
        {
            return;
        }
        if (type == PopScale)
        {
            go.transform.localScale = Vector3.one;
        }
        go.SetActive(!reverse);
    }

    public static void CommonCloseUI(GameObject go, Action onFinished)
    {
        if (go != null)
        {
            go.transform.localScale = Vector3.one;
        }
        if (onFinished != null)
        {
            onFinished();
        }
    }
}
