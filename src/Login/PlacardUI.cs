/*
 * Notice board panel. Show activates it, recycles old tabs into a pool, adds one tab per
 * Tab_gonggao row and shows the first notice. Clicking a tab shows its notice through the
 * tab-to-notice map, and Close only hides the panel.
 */
using System.Collections.Generic;
using UnityEngine;

public class PlacardUI : ComponentBase
{
    /// <summary>
    /// Points at the last PlacardUI to run Awake; only that instance clears it.
    /// </summary>
    public static PlacardUI inst;

    private UIGrid m_TabGrid;
    private GameObject m_TabTemplate;
    private GameObject m_TabPool;
    private UILabel m_Title;
    private UILabel m_RightTitle;
    private UILabel m_Content;
    private UILabel m_Signature;
    /// <summary>
    /// Rebuilt on each Show, so only current tabs resolve to a notice.
    /// </summary>
    private readonly Dictionary<GameObject, Tab_gonggao> m_Tabs = new Dictionary<GameObject, Tab_gonggao>();

    public override void Awake()
    {
        inst = this;
        Transform t = transform;
        m_TabGrid = t.Find("Tabs").GetComponent<UIGrid>();
        m_TabTemplate = t.Find("TabTemplate").gameObject;
        m_TabPool = UIManager.CreateEmptyNode(gameObject);
        m_Title = t.Find("Title").GetComponent<UILabel>();
        m_RightTitle = t.Find("RightTitle").GetComponent<UILabel>();
        m_Content = t.Find("Content").GetComponent<UILabel>();
        m_Signature = t.Find("Signature").GetComponent<UILabel>();
        UIEventListener.Get(t.Find("Close").gameObject).onClick = go => Close();
    }

    public override void OnDestroy()
    {
        if (inst == this)
        {
            inst = null;
        }
    }

    public void Show()
    {
        gameObject.SetActive(true);
        // Old tabs return to m_TabPool before the map is cleared, so repeated Show calls do not
        // pile up tabs.
        NGUITools.HideChildren(m_TabGrid, m_TabPool);
        m_Tabs.Clear();
        List<Tab_gonggao> notices = DataInstance<Tab_gonggao>.Instance.ListData;
        foreach (Tab_gonggao notice in notices)
        {
            GameObject tab = NGUITools.GetChild(m_TabGrid.gameObject, m_TabPool, m_TabTemplate);
            tab.transform.Find("Name").GetComponent<UILabel>().text = notice.Name;
            m_Tabs[tab] = notice;
            UIEventListener.Get(tab).onClick = OnTabClick;
        }
        m_TabGrid.Reposition();
        // With no notices, every text field is blanked.
        ShowNotice(notices.Count > 0 ? notices[0] : null);
    }

    public void Close()
    {
        gameObject.SetActive(false);
    }

    private void OnTabClick(GameObject tab)
    {
        Tab_gonggao notice;
        // Clicks on objects not in the map are ignored.
        if (m_Tabs.TryGetValue(tab, out notice))
        {
            ShowNotice(notice);
        }
    }

    private void ShowNotice(Tab_gonggao notice)
    {
        m_Title.text = notice != null ? notice.Name : string.Empty;
        m_RightTitle.text = notice != null ? notice.RightTitle : string.Empty;
        m_Content.text = notice != null ? notice.Content : string.Empty;
        // The signature is "name date" joined by one space, and it appears only when
        // SignatureVisible is set.
        m_Signature.text = notice != null && notice.SignatureVisible ? notice.SignatureName + " " + notice.SignatureDate : string.Empty;
    }
}
