// Stand-in for NGUI's UIButton: runs its onClick list when clicked while enabled.
using System.Collections.Generic;
using UnityEngine;

public class UIButton : MonoBehaviour
{
    public List<EventDelegate> onClick = new List<EventDelegate>();
    private bool m_IsEnabled = true;

    public bool isEnabled
    {
        get { return enabled && m_IsEnabled; }
        set { m_IsEnabled = value; }
    }

    // The click message; true when a delegate ran.
    private bool OnClick()
    {
        if (!isEnabled || onClick.Count == 0)
        {
            return false;
        }
        foreach (EventDelegate d in onClick.ToArray())
        {
            d.Execute();
        }
        return true;
    }

    internal override string DumpInfo()
    {
        return isEnabled ? "(button)" : "(button, disabled)";
    }
}
