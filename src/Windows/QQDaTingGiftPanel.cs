/*
 * Shows the reward rows for one tab. UpdateList hides the rows already in the grid, gets a row for
 * each table entry of the tab's type, and fills it through InitRow, which reads the title, three
 * state markers and take button from the row's AttributeList. Awake must run first, because it
 * finds the scroll view, grid and row template and creates the item root. Clicking a row's button
 * sends a claim request with that reward's id.
 */
using Shark;
using UnityEngine;

public class QQDaTingGiftPanel : ComponentBase
{
    /// <summary>
    /// Indexed by reward Type: index 0, or a type outside 1 to 3, gives an empty title.
    /// </summary>
    private static readonly string[] s_TabNames = { "", "新手福利", "每日大玩咖", "等级大玩咖" };

    private UIScrollView m_ScrollView;
    private UIGrid m_Grid;
    private GameObject m_RowTemplate;
    private GameObject m_ItemRoot;

    public override void Awake()
    {
        AttributeList tAttrList = GetAttrList();
        m_ScrollView = tAttrList.m_lstGameObj[0].GetComponent<UIScrollView>();
        m_Grid = tAttrList.m_lstGameObj[1].GetComponent<UIGrid>();
        m_RowTemplate = tAttrList.m_lstGameObj[2];
        // The template stays hidden, and each row is shown with SetActive(true) in UpdateList.
        m_RowTemplate.SetActive(false);
        m_ItemRoot = UIManager.CreateEmptyNode(gameObject);
        m_ItemRoot.name = "itemRoot";
    }

    public void UpdateList(QQDaTingUI.TabType nType, bool bResetPosition = true)
    {
        NGUITools.HideChildren(m_Grid, m_ItemRoot);

        foreach (FB_QQDaTingReward item in FB_QQDaTingRewardProvider.Instance.ListData)
        {
            if (item.Type == (int)nType)
            {
                GameObject go = NGUITools.GetChild(m_Grid.gameObject, m_ItemRoot, m_RowTemplate);
                go.SetActive(true);
                InitRow(go, item);
            }
        }

        // Repositioning after all rows are set lays out the final set; passing false for
        // bResetPosition keeps the current scroll offset.
        m_Grid.Reposition();
        if (bResetPosition)
        {
            m_ScrollView.ResetPosition();
        }
    }

    void InitRow(GameObject go, FB_QQDaTingReward reward)
    {
        AttributeList tRowAttr = go.GetComponent<AttributeList>();
        GameObject tGetBtn = tRowAttr.m_lstGameObj[0];
        GameObject tTakenGo = tRowAttr.m_lstGameObj[1];
        GameObject tNotReachedGo = tRowAttr.m_lstGameObj[2];

        string title = reward.Type >= 0 && reward.Type < s_TabNames.Length ? s_TabNames[reward.Type] : "";
        if (reward.Param > 0)
        {
            // Example: Type 3 with Param 30 gives "等级大玩咖 Lv.30".
            title += " Lv." + reward.Param.ToString();
        }
        tRowAttr.m_lstLabel[0].text = title;

        int nState = GameManager.gameManager.PlayerDataPool.QQGameData.CheckGetQQDaTingReward(reward);
        // At most one marker shows, for the states Reward, Finished and Invalid; any other state
        // hides all three.
        UIChecker.SetActive(tGetBtn, nState == (int)EMissionFlag.MissionFlag_Reward);
        UIChecker.SetActive(tTakenGo, nState == (int)EMissionFlag.MissionFlag_Finished);
        UIChecker.SetActive(tNotReachedGo, nState == (int)EMissionFlag.MissionFlag_Invalid);

        int nId = reward.GetId();
        // onClick is assigned, not added to, so a reused row keeps only the handler for its latest
        // reward.
        UIEventListener.Get(tGetBtn).onClick = (GameObject vObj) => OnClickTakeReward(nId);
    }

    // The row turns when the server's reply fires Event_QQDaTingRewardInit.
    void OnClickTakeReward(int nId)
    {
        CG_QQDaTingReward_Ask msg = new CG_QQDaTingReward_Ask();
        msg.Id = nId;
        NetworkSystem.Instance.SendMessage(msg);
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
    }
}
