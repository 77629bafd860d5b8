// Stand-in for NGUI's UIEventListener: per-object click callback added on demand.
using UnityEngine;

public class UIEventListener : MonoBehaviour
{
    public delegate void VoidDelegate(GameObject go);

    public VoidDelegate onClick;

    public static UIEventListener Get(GameObject go)
    {
        return go.GetComponent<UIEventListener>() ?? go.AddComponent<UIEventListener>();
    }

    // The click message; true when a callback ran.
    private bool OnClick()
    {
        if (onClick == null)
        {
            return false;
        }
        onClick(gameObject);
        return true;
    }

    internal override string DumpInfo()
    {
        return onClick == null ? null : "(click)";
    }
}
