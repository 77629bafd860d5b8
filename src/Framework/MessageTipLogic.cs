/// <summary>
/// The floating tip (UI 701) MessageTipManager falls back to: shows one line, closes itself after
/// ShowSeconds; a new tip replaces the line and starts the time again.
/// </summary>
public class MessageTipLogic : ComponentBase
{
    public const int UIId = 701;
    public const float ShowSeconds = 2f;

    private UILabel m_Text;
    private int m_CloseTimer = -1;

    public override void Awake()
    {
        m_Text = GetAttrList().m_lstLabel[0];
    }

    public void Show(string text)
    {
        UIManager.SetLabel(m_Text, text);
        if (m_CloseTimer != -1)
        {
            RemoveTimer(m_CloseTimer);
        }
        m_CloseTimer = CreateAndAddTimer(ShowSeconds, 0f, 1, false, OnTimeUp, null);
    }

    private void OnTimeUp(object param)
    {
        m_CloseTimer = -1;
        UIManager.CloseUI(UIId);
    }
}
