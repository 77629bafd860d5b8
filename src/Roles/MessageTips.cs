using UnityEngine;

/// <summary>
/// 界面上的飘字提示：显示一条文字，ShowDuration 秒后自动隐藏
/// </summary>
public class MessageTips : ComponentBase
{
    public const float ShowDuration = 2f;

    /// <summary>
    /// 最近打开的提示框，MessageTipManager 的提示显示在这里
    /// </summary>
    public static MessageTips Current;

    private UILabel m_Label;
    private float m_HideTime = -1f;

    public override void Awake()
    {
        m_Label = FindLabel();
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

    private UILabel FindLabel()
    {
        UILabel[] labels = gameObject.GetComponentsInChildren<UILabel>(true);
        return labels != null && labels.Length > 0 ? labels[0] : null;
    }

    public void Show(string text)
    {
        if (m_Label == null)
        {
            m_Label = FindLabel();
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
