using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The message box (UI 700): title, text, OK and Cancel. A button closes the box, then calls its
/// delegate. Opening while a box is up replaces its content.
/// </summary>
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
    private Action<object> m_OnOKWithParam;
    private Action<object> m_OnCancelWithParam;
    private object m_OKParam;
    private object m_CancelParam;

    public override void Awake()
    {
        AttributeList attr = GetAttrList();
        List<UILabel> labels = attr.m_lstLabel;
        m_Title = labels[0];
        m_Text = labels[1];
        m_OKLabel = labels[2];
        m_DefaultOKText = m_OKLabel != null ? m_OKLabel.text : "";
        attr.m_lstUIButton[0].onClick.Add(new EventDelegate(OnClickOK));
        attr.m_lstUIButton[1].onClick.Add(new EventDelegate(OnClickCancel));
        m_CancelButton = attr.m_lstUIButton[1].gameObject;
    }

    public static void OpenOKCancelBox(string text, string title, Action ok, Action cancel, NGUIText.Alignment align)
    {
        MessageBoxLogic box = Open();
        if (box != null)
        {
            box.Fill(text, title, align, null, true);
            box.m_OnOK = ok;
            box.m_OnCancel = cancel;
        }
    }

    public static void OpenOKCancelBox(string text, string title, Action<object> ok, Action<object> cancel, object okParam, object cancelParam)
    {
        MessageBoxLogic box = Open();
        if (box != null)
        {
            box.Fill(text, title, NGUIText.Alignment.Center, null, true);
            box.m_OnOKWithParam = ok;
            box.m_OnCancelWithParam = cancel;
            box.m_OKParam = okParam;
            box.m_CancelParam = cancelParam;
        }
    }

    /// <summary>
    /// A box with the OK button only; okText (if any) replaces its label.
    /// </summary>
    public static void OpenOKBox(string text, string title, Action ok, NGUIText.Alignment align, string okText)
    {
        MessageBoxLogic box = Open();
        if (box != null)
        {
            box.Fill(text, title, align, okText, false);
            box.m_OnOK = ok;
        }
    }

    private static MessageBoxLogic Open()
    {
        UIManager.ShowUI(UIId);
        MessageBoxLogic box = ComponentFactory.Inst.FindComponent<MessageBoxLogic>(UIManager.GetUIByUIInfo(UIId));
        if (box == null)
        {
            LogModule.ErrorLog("message box could not open");
        }
        return box;
    }

    private void Fill(string text, string title, NGUIText.Alignment align, string okText, bool bCancel)
    {
        m_OnOK = null;
        m_OnCancel = null;
        m_OnOKWithParam = null;
        m_OnCancelWithParam = null;
        m_OKParam = null;
        m_CancelParam = null;

        UIChecker.SetActive(m_Title.gameObject, !string.IsNullOrEmpty(title));
        UIManager.SetLabel(m_Title, title ?? "");
        UIManager.SetLabel(m_Text, text ?? "");
        m_Text.alignment = align;
        UIManager.SetLabel(m_OKLabel, string.IsNullOrEmpty(okText) ? m_DefaultOKText : okText);
        UIChecker.SetActive(m_CancelButton, bCancel);
        LogModule.DebugLog(string.Format("[MessageBox] {0} {1}", title, text));
    }

    private void OnClickOK()
    {
        Action ok = m_OnOK;
        Action<object> okWithParam = m_OnOKWithParam;
        object param = m_OKParam;
        UIManager.CloseUI(UIId);
        if (ok != null)
        {
            ok();
        }
        if (okWithParam != null)
        {
            okWithParam(param);
        }
    }

    private void OnClickCancel()
    {
        Action cancel = m_OnCancel;
        Action<object> cancelWithParam = m_OnCancelWithParam;
        object param = m_CancelParam;
        UIManager.CloseUI(UIId);
        if (cancel != null)
        {
            cancel();
        }
        if (cancelWithParam != null)
        {
            cancelWithParam(param);
        }
    }
}
