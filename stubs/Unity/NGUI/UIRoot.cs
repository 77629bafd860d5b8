// Stand-in for NGUI's UIRoot: the top of a UI tree; active roots are listed in UIRoot.list.
using System.Collections.Generic;
using UnityEngine;

public class UIRoot : MonoBehaviour
{
    public static List<UIRoot> list = new List<UIRoot>();

    public int manualHeight = 720;

    public int activeHeight
    {
        get { return manualHeight; }
    }

    private void OnEnable()
    {
        list.Add(this);
    }

    private void OnDisable()
    {
        list.Remove(this);
    }
}
