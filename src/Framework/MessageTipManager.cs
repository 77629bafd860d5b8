/// <summary>
/// Shows a dictionary string as a tip and always logs it. A live MessageTips widget is used when
/// present; otherwise UI 701 opens and its MessageTipLogic shows the text.
/// </summary>
public class MessageTipManager
{
    public static void ShowTips(int dictId, params object[] args)
    {
        string text = StrDictionary.GetClientDictionaryString(dictId, args);
        LogModule.DebugLog("[Tip] " + text);

        MessageTips widget = MessageTips.Current;
        if (widget != null && !widget.IsDestroyed && widget.gameObject != null)
        {
            widget.Show(text);
            return;
        }
        UIManager.ShowUI(MessageTipLogic.UIId);
        MessageTipLogic tip = ComponentFactory.Inst.FindComponent<MessageTipLogic>(UIManager.GetUIByUIInfo(MessageTipLogic.UIId));
        if (tip != null)
        {
            tip.Show(text);
        }
    }

    public void CleanUp()
    {
    }
}
