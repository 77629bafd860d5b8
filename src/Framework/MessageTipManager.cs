using System.Collections.Generic;

public class MessageTipManager
{
    private const int MaxRecent = 10;

    private static readonly List<string> s_Recent = new List<string>();

    public static IList<string> RecentTips
    {
        get { return s_Recent.AsReadOnly(); }
    }

    public static void ShowTips(int dictId, params object[] args)
    {
        string text = StrDictionary.GetClientDictionaryString(dictId, args);
        LogModule.DebugLog("[Tip] " + text);
        s_Recent.Add(text);
        if (s_Recent.Count > MaxRecent)
        {
            s_Recent.RemoveAt(0);
        }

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
        s_Recent.Clear();
    }
}
