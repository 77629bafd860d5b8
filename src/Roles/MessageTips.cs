/*
 * Shows a text tip for ShowDuration seconds. Show puts the text on the first child label found and
 * sets a hide time. The per-frame Update then hides only the label once that time passes, and -1
 * marks that no hide is pending. The static Current points at the most recently awakened instance
 * and is cleared only if this instance still holds it when destroyed.
 */
using UnityEngine;

public class MessageTips : ComponentBase
{
    public const float ShowDuration = 2f;

    public static MessageTips Current;

    private UILabel m_Label;
    private float m_HideTime = -1f;

    public override void Awake()
    {
        Current = this;
        CreateUpdateTimer(UpdateTimerType.FRAME);
    }

    public override void OnDestroy()
    {
        if (Current == this)
        {
            Current = null;
        }
    }

    public void Show(string text)
    {
        if (m_Label == null)
        {
            UILabel[] labels = gameObject.GetComponentsInChildren<UILabel>(true);
            m_Label = labels != null && labels.Length > 0 ? labels[0] : null;
        }
        if (m_Label != null)
        {
            m_Label.text = text ?? "";
            m_Label.gameObject.SetActive(true);
        }
        SetRootObjActive(true);
        m_HideTime = Time.time + ShowDuration;
    }

    public override void Update()
    {
        if (m_HideTime > 0f && Time.time >= m_HideTime)
        {
            m_HideTime = -1f;
            if (m_Label != null)
            {
                m_Label.gameObject.SetActive(false);
            }
        }
    }
}
