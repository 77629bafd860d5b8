/*
 * Logic of the shared message box. The static Open shows the UI, finds this component on it, then
 * sets title, text, OK label, cancel button and callbacks. The buttons wired in Awake close the
 * box, then call the stored delegate. The overloads all funnel into Open, and the one with object
 * parameters wraps each callback and its parameter in a closure.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

// The message box (UI 700). A button closes the box, then calls its delegate; opening while a box is
// up replaces its content.
public class MessageBoxLogic : ComponentBase
{
    public const int UIId = 700;

    private UILabel m_Title;
    private UILabel m_Text;
    private UILabel m_OKLabel;
    private GameObject m_CancelButton;
    private string m_DefaultOKText;
    private Action m_OnOK;
    private Action m_OnCancel;

    public override void Awake()
    {
        AttributeList attr = GetAttrList();
        List<UILabel> labels = attr.m_lstLabel;
        // Fixed slots: labels 0, 1 and 2 are title, text and OK label; buttons 0 and 1 are OK and
        // cancel. Fewer entries throw here.
        m_Title = labels[0];
        m_Text = labels[1];
        m_OKLabel = labels[2];
        // The OK text from the UI is kept, so a box opened without okText shows it again after one
        // that set custom text.
        m_DefaultOKText = m_OKLabel != null ? m_OKLabel.text : "";
        attr.m_lstUIButton[0].onClick.Add(new EventDelegate(OnClickOK));
        attr.m_lstUIButton[1].onClick.Add(new EventDelegate(OnClickCancel));
        m_CancelButton = attr.m_lstUIButton[1].gameObject;
    }

    public static void OpenOKCancelBox(string text, string title, Action ok, Action cancel, NGUIText.Alignment align)
    {
        Open(text, title, align, null, ok, cancel, true);
    }

    public static void OpenOKCancelBox(string text, string title, Action<object> ok, Action<object> cancel, object okParam, object cancelParam)
    {
        Open(text, title, NGUIText.Alignment.Center, null, WithParam(ok, okParam), WithParam(cancel, cancelParam), true);
    }

    public static void OpenOKBox(string text, string title, Action ok, NGUIText.Alignment align, string okText)
    {
        Open(text, title, align, okText, ok, null, false);
    }

    private static Action WithParam(Action<object> callback, object param)
    {
        if (callback == null)
        {
            return null;
        }
        // The parameter is captured when the box opens and passed when its button is clicked.
        return () => callback(param);
    }

    private static void Open(string text, string title, NGUIText.Alignment align, string okText, Action ok, Action cancel, bool bCancel)
    {
        UIManager.ShowUI(UIId);
        MessageBoxLogic box = ComponentFactory.Inst.FindComponent<MessageBoxLogic>(UIManager.GetUIByUIInfo(UIId));
        // Without the box, the call logs and returns, and no callbacks are stored.
        if (box == null)
        {
            LogModule.ErrorLog("message box could not open");
            return;
        }
        box.m_OnOK = ok;
        box.m_OnCancel = cancel;
        // The title object is hidden when the title is null or empty.
        UIChecker.SetActive(box.m_Title.gameObject, !string.IsNullOrEmpty(title));
        UIManager.SetLabel(box.m_Title, title ?? "");
        UIManager.SetLabel(box.m_Text, text ?? "");
        box.m_Text.alignment = align;
        UIManager.SetLabel(box.m_OKLabel, string.IsNullOrEmpty(okText) ? box.m_DefaultOKText : okText);
        UIChecker.SetActive(box.m_CancelButton, bCancel);
        LogModule.DebugLog(string.Format("[MessageBox] {0} {1}", title, text));
    }

    private void OnClickOK()
    {
        CloseThen(m_OnOK);
    }

    private void OnClickCancel()
    {
        CloseThen(m_OnCancel);
    }

    /// <summary>
    /// Closing comes before the callback, so a callback that opens another box leaves it showing
    /// rather than closed right after.
    /// </summary>
    private static void CloseThen(Action callback)
    {
        UIManager.CloseUI(UIId);
        if (callback != null)
        {
            callback();
        }
    }
}
