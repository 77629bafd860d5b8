/*
 * Shows, hides or closes UI objects at once, without tweening. PopScale first resets scale to one,
 * and the close helper runs its callback even for a null object.
 */
using System;
using UnityEngine;

public static class UIAnimationUtil
{
    public const int PopScale = 1;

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
        // reverse true hides the object; false shows it.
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
