using System;
using UnityEngine;

public class AspectRatioController : MonoBehaviour
{
    public static AspectRatioController Inst { get; private set; }

    public Action QuitBackCall;

    private void Awake()
    {
        Inst = this;
        Application.wantsToQuit += WantsToQuit;
    }

    private void OnDestroy()
    {
        Application.wantsToQuit -= WantsToQuit;
    }

    // A registered quit function (the quit box) is shown instead of quitting.
    private bool WantsToQuit()
    {
        if (QuitBackCall == null)
        {
            return true;
        }
        QuitBackCall();
        return false;
    }
}
