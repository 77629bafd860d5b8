/*
 * Logic for the quit confirmation box: it fills two labels from the string dictionary; cancel only
 * closes the box, while OK also unregisters the quit hook and quits the app.
 */
using System.Collections.Generic;

public class QuitUILogic : ComponentBase
{
    public const int UIId = 862;

    public override void Awake()
    {
        // Expects at least two labels and two buttons in the attribute list, or the indexing
        // throws.
        AttributeList attr = GetAttrList();
        List<UILabel> labels = attr.m_lstLabel;
        UIManager.SetLabel(labels[0], StrDictionary.GetClientDictionaryString(10446));
        UIManager.SetLabel(labels[1], StrDictionary.GetClientDictionaryString(99999996));
        attr.m_lstUIButton[0].onClick.Add(new EventDelegate(OnClickOK));
        attr.m_lstUIButton[1].onClick.Add(new EventDelegate(OnClickCancel));
    }

    private void OnClickOK()
    {
        UIManager.CloseUI(UIId);
        // The hook would only open this box again.
        GameManager.gameManager.UnRegQuitFunction();
        GameManager.gameManager.QuitApp();
    }

    private void OnClickCancel()
    {
        UIManager.CloseUI(UIId);
    }
}
