using System;
using UnityEngine;

/// <summary>
/// The main program's window controller: when the window is asked to close, a registered quit
/// callback (the quit box) answers instead of quitting.
/// </summary>
public class AspectRatioController : MonoBehaviour
{
    public static AspectRatioController Inst { get; private set; }

    public Action QuitBackCall;

    private void Awake()
    {
        Inst = this;
    }

    /// <summary>True when the window may close now; false when the quit callback took over.</summary>
    public bool WantsToQuit()
    {
        if (QuitBackCall != null)
        {
            QuitBackCall();
            return false;
        }
        return true;
    }
}
