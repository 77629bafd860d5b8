/// <summary>
/// Logic of the tip UI 701. Show sets the label and restarts a one-shot timer, so the tip closes
/// ShowSeconds after the latest call.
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
        RemoveTimer(m_CloseTimer);
        m_CloseTimer = CreateAndAddTimer(ShowSeconds, 0f, 1, false, OnTimeUp, null);
    }

    private void OnTimeUp(object param)
    {
        UIManager.CloseUI(UIId);
    }
}
