// Stand-in for NGUI's UIInput: a text field; its value is shown in its label.
using UnityEngine;

public class UIInput : MonoBehaviour
{
    public UILabel label;
    private string m_Value = "";

    public string value
    {
        get { return m_Value; }
        set
        {
            m_Value = value ?? "";
            if (label != null)
            {
                label.text = m_Value;
            }
        }
    }

    private void Awake()
    {
        if (label == null)
        {
            label = GetComponentInChildren<UILabel>(true);
        }
    }

    internal override string DumpInfo()
    {
        return "input=\"" + m_Value + "\"";
    }
}
