/*
 * Server-selection part of the login screen. Awake caches every child by fixed path, wires clicks,
 * copies the server table and builds one page tab per ten servers. It then registers for UI events
 * and SDK login callbacks; OnDestroy releases the events and, when this is still Current, the SDK
 * callbacks. Clicking a tab switches among the recommended, TuiJian and paged common panels.
 * Server rows are recycled from pool nodes and filled by InitServerItemInfo, which marks the row
 * matching m_selectedServerObj.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public partial class LoginUI : ComponentBase
{
    /// <summary>
    /// Static, so it outlives instances; OnDestroy resets it to false.
    /// </summary>
    public static bool IsShowSvrLst = false;

    /// <summary>
    /// The last LoginUI to run Awake; only that instance clears it.
    /// </summary>
    public static LoginUI Current;

    private const float NEXT_PRESS_TIME_DELAY = 3.0f;
    private const int SERVERS_PER_PAGE = 10;

    // Sprite of each Tab_fwqlist.ServerState; 3 is also used for "not open yet".
    private readonly string[] m_ServerState = { "server_maintain", "server_smooth", "server_busy", "server_notopen", "server_full" };

    /// <summary>
    /// A private copy of the server table built in Awake; pages and row indexes refer to its order.
    /// </summary>
    private List<Tab_fwqlist> m_lstServer = new List<Tab_fwqlist>();
    /// <summary>
    /// Awake points this at the LoginInfo list object itself rather than a copy.
    /// </summary>
    private List<OwnedAccount> m_lstOwnedAccount = new List<OwnedAccount>();
    private SelectedServerObj m_selectedServerObj = new SelectedServerObj();
    private ServerItemProperty m_selectedServerItemProperty;

    private UILabel m_lblAccount;
    private UILabel m_Agreementlabel;
    private GameObject m_AgreeMark;
    private MessageTips m_MessageTips;
    private GameObject m_TipLabelGo;
    private UILabel m_TipLabel;
    private DateTime beginShowTime = DateTime.Now;
    private int showTime = 3;

    private GameObject m_UserCenterBtn;
    private GameObject m_FirstPanel;
    private GameObject m_beforeYYBSDKLoginPanel;
    private GameObject m_afterYYBSDKLoginPanel;
    private GameObject m_GOPlacard;
    private PlacardUI m_Placard;

    private GameObject m_serverMount;
    private UIScrollView m_BtnScrolView;
    private UIGrid m_CommonServerGrid;
    private GameObject m_RecommendBtn;
    private GameObject m_PageTabTemplate;
    /// <summary>
    /// Maps each page tab object to its zero-based page; BuildPageTabs fills it and tab clicks read
    /// it.
    /// </summary>
    private readonly Dictionary<GameObject, int> m_PageOfTab = new Dictionary<GameObject, int>();
    private GameObject m_RecommendServerPanel;
    private UIScrollView m_RecommendScrolView;
    private UIGrid m_RecommendServerGrid;
    private GameObject m_CommonServerPanel;
    private UIScrollView m_CommonScrolView;
    private UIGrid m_serverListGrid;
    private GameObject m_TuiJianPanel;
    private UIScrollView m_TuiJianScrolView;
    private UIGrid m_TuiJianGrid;
    private GameObject m_serverListItemObj;
    /// <summary>
    /// Pool nodes for recycled children: itemRoot01 holds spare page tabs and itemRoot04 spare
    /// TuiJian rows.
    /// </summary>
    private GameObject itemRoot01;
    private GameObject itemRoot02;
    private GameObject itemRoot03;
    private GameObject itemRoot04;

    private int m_DefalutTime = 10;
    private int m_CurTime;
    private float fLastClickTime = -10f;
    private float fLastClickTime2 = -10f;

    public override void Awake()
    {
        Current = this;
        Transform t = transform;
        m_lblAccount = t.Find("Account").GetComponent<UILabel>();
        m_lblAccount.text = PlayerPreferenceData.LastAccount;
        // The account label shows the last saved account and appears only in the editor or in
        // custom-account mode.
        m_lblAccount.gameObject.SetActive(EnvUtils.IsUnity_Editor() || EnvUtils.IsCustomAccout());
        m_Agreementlabel = t.Find("Agreement").GetComponent<UILabel>();
        m_AgreeMark = t.Find("Agreement/Check/Mark").gameObject;
        m_AgreeMark.SetActive(PlayerPreferenceData.IsAgreeGameAgreement);
        m_MessageTips = CheckAndAddComp<MessageTips>(t.Find("MessageTips").gameObject, true);
        m_TipLabelGo = t.Find("Tip").gameObject;
        m_TipLabel = t.Find("Tip/Label").GetComponent<UILabel>();
        m_selectedServerObj.m_stateIcon = t.Find("ServerButton/State").GetComponent<UISprite>();
        m_selectedServerObj.m_nameLabel = t.Find("ServerButton/Name").GetComponent<UILabel>();
        m_UserCenterBtn = t.Find("UserCenter").gameObject;
        m_FirstPanel = t.Find("FirstPanel").gameObject;
        m_beforeYYBSDKLoginPanel = t.Find("BeforeYYB").gameObject;
        m_afterYYBSDKLoginPanel = t.Find("AfterYYB").gameObject;
        m_GOPlacard = t.Find("Placard").gameObject;
        m_Placard = CheckAndAddComp<PlacardUI>(m_GOPlacard);

        m_serverMount = t.Find("ServerMount").gameObject;
        m_BtnScrolView = t.Find("ServerMount/BtnScroll").GetComponent<UIScrollView>();
        m_CommonServerGrid = t.Find("ServerMount/BtnScroll/Tabs").GetComponent<UIGrid>();
        m_RecommendBtn = t.Find("ServerMount/BtnScroll/Tabs/Tab0_MyRoles").gameObject;
        m_PageTabTemplate = t.Find("ServerMount/PageTab").gameObject;
        m_RecommendServerPanel = t.Find("ServerMount/RecommendPanel").gameObject;
        m_RecommendScrolView = t.Find("ServerMount/RecommendPanel/Scroll").GetComponent<UIScrollView>();
        m_RecommendServerGrid = t.Find("ServerMount/RecommendPanel/Scroll/Grid").GetComponent<UIGrid>();
        m_CommonServerPanel = t.Find("ServerMount/CommonPanel").gameObject;
        m_CommonScrolView = t.Find("ServerMount/CommonPanel/Scroll").GetComponent<UIScrollView>();
        m_serverListGrid = t.Find("ServerMount/CommonPanel/Scroll/Grid").GetComponent<UIGrid>();
        m_TuiJianPanel = t.Find("ServerMount/TuiJianPanel").gameObject;
        m_TuiJianScrolView = t.Find("ServerMount/TuiJianPanel/Scroll").GetComponent<UIScrollView>();
        m_TuiJianGrid = t.Find("ServerMount/TuiJianPanel/Scroll/Grid").GetComponent<UIGrid>();
        m_serverListItemObj = t.Find("ServerMount/ServerItem").gameObject;

        itemRoot01 = UIManager.CreateEmptyNode(gameObject);
        itemRoot02 = UIManager.CreateEmptyNode(gameObject);
        itemRoot03 = UIManager.CreateEmptyNode(gameObject);
        itemRoot04 = UIManager.CreateEmptyNode(gameObject);

        // Handlers are assigned, not added, so each replaces any earlier one on that object.
        UIEventListener.Get(t.Find("ServerButton").gameObject).onClick = go => OnClickSelectedServerButton();
        UIEventListener.Get(t.Find("Enter").gameObject).onClick = go => OnClickEnetrGame();
        UIEventListener.Get(t.Find("Create").gameObject).onClick = go => CreateRole();
        UIEventListener.Get(t.Find("Agreement/Check").gameObject).onClick = OnClickAgree;
        UIEventListener.Get(t.Find("ServerMount/Close").gameObject).onClick = go => OnClickCloseServerButton();
        UIEventListener.Get(m_UserCenterBtn).onClick = go => StartSDKLogin();
        UIEventListener.Get(m_FirstPanel).onClick = go => ShowFirstPanel();
        UIEventListener.Get(m_TipLabelGo).onClick = go => HideLoginTip();
        // The my-roles tab both switches panels and rebuilds the list on every click.
        UIEventListener.Get(m_RecommendBtn).onClick = go =>
        {
            RecommendServierBtnOnClick(go);
            InitRecommendServerList();
        };
        UIEventListener.Get(t.Find("ServerMount/BtnScroll/Tabs/Tab1_TuiJian").gameObject).onClick = TuiJianServerBtnOnclick;

        m_lstOwnedAccount = GameManager.gameManager.LoginInfo.OwnedAccounts;
        // Order matters: BuildPageTabs and InitSelectedServerButton read m_lstServer, so the copy
        // must exist first.
        m_lstServer = new List<Tab_fwqlist>(DataInstance<Tab_fwqlist>.Instance.ListData);
        BuildPageTabs();
        InitSelectedServerButton();

        CEventManager.Instance.RegisterEvent(EEventType.Event_CloseServerUI, OnCloseServerUIEvent);
        CEventManager.Instance.RegisterEvent(EEventType.Event_ClosePlacard, OnClosePlacardEvent);
        CEventManager.Instance.RegisterEvent(EEventType.Event_StartSDKLogin, StartSDKLogin);
        // Routes SDK login results to this screen; OnDestroy clears them again.
        ChanConnector.RegisterLoginCallbacks(SDKLoginSuccess, SDKLoginFail, SDKLoginUserRealNameInfoWithUserType, OnRequestRealNameInfo);
        // The user-center button shows only when the SDK login already succeeded and the channel
        // is ChuJian.
        m_UserCenterBtn.SetActive(ChanConnector.s_IsLogined && ChanConnector.IsChuJianAnyChannel());
        CreateUpdateTimer(UpdateTimerType.FRAME);
    }

    public override void OnDestroy()
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_CloseServerUI, OnCloseServerUIEvent);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_ClosePlacard, OnClosePlacardEvent);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_StartSDKLogin, StartSDKLogin);
        // A newer LoginUI may already own the SDK callbacks and Current. Only the owner clears
        // them, so destroying an old screen leaves the new one working.
        if (Current == this)
        {
            ChanConnector.RegisterLoginCallbacks(null, null, null, null);
            Current = null;
        }
        IsShowSvrLst = false;
    }

    private int GetfwqIndex()
    {
        string last = GameManager.gameManager.LoginInfo.AccData.m_strServerName;
        // Returns -1 when no server was remembered or the name is not in the list; otherwise it
        // returns the first exact name match.
        if (string.IsNullOrEmpty(last))
        {
            return -1;
        }
        return m_lstServer.FindIndex(a => a.ServerName == last);
    }

    private void StartSDKLogin()
    {
        // Reports the step to the channel SDK before asking it to log in.
        ChanConnector.CustomizedEvent("LoginUI.StartSDKLogin");
        ChanConnector.StartLogin();
    }

    private void OnClickAgree(GameObject go)
    {
        // Flips and saves the agreement choice; the mark mirrors the saved value.
        PlayerPreferenceData.IsAgreeGameAgreement = !PlayerPreferenceData.IsAgreeGameAgreement;
        m_AgreeMark.SetActive(PlayerPreferenceData.IsAgreeGameAgreement);
    }

    private void OnCloseServerUIEvent()
    {
        // Guarded so the event does nothing when the server list is already closed.
        if (m_serverMount.activeSelf)
        {
            OnClickCloseServerButton();
        }
    }

    private void OnClosePlacardEvent()
    {
        m_Placard.Close();
    }

    private void ShowPlacardPanel()
    {
        // Recorded in the shared login data so other code can tell the placard was shown this
        // session.
        GameManager.gameManager.LoginInfo.m_isOpenedPlacardUI = true;
        m_Placard.Show();
    }

    private void BuildPageTabs()
    {
        // Ceiling division: 23 servers give (23 + 9) / 10 = 3 pages, and an empty list gives no
        // tabs.
        int pages = (m_lstServer.Count + SERVERS_PER_PAGE - 1) / SERVERS_PER_PAGE;
        // Tabs are created from the last page down; the zero-padded index keeps name order right
        // up to 1000 pages.
        for (int p = pages - 1; p >= 0; p--)
        {
            GameObject tab = NGUITools.GetChild(m_CommonServerGrid.gameObject, itemRoot01, m_PageTabTemplate);
            // The grid orders tabs by name: "my roles", recommended, then the pages newest first.
            tab.name = string.Format("Tab2_Page{0:D3}", pages - 1 - p);
            // The last page label is clipped to the list size, so with 23 servers p = 2 is
            // labelled "21-23" and p = 0 "1-10".
            int last = Math.Min((p + 1) * SERVERS_PER_PAGE, m_lstServer.Count);
            tab.transform.Find("Label").GetComponent<UILabel>().text = string.Format("{0}-{1}", p * SERVERS_PER_PAGE + 1, last);
            tab.transform.Find("Sprite").gameObject.SetActive(false);
            m_PageOfTab[tab] = p;
            UIEventListener.Get(tab).onClick = CommomServerBtnOnClick;
        }
        m_CommonServerGrid.Reposition();
    }

    private void HighlightTab(GameObject tab)
    {
        // Every grid child, including the fixed first tabs, must have a "Sprite" child, or Find
        // returns null and this throws.
        for (int i = 0; i < m_CommonServerGrid.transform.childCount; i++)
        {
            Transform child = m_CommonServerGrid.transform.GetChild(i);
            child.Find("Sprite").gameObject.SetActive(child.gameObject == tab);
        }
    }

    private void CommomServerBtnOnClick(GameObject go)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        m_RecommendServerPanel.SetActive(false);
        m_TuiJianPanel.SetActive(false);
        // Only one of the three panels is active at a time.
        m_CommonServerPanel.SetActive(true);
        HighlightTab(go);
        int page;
        if (m_PageOfTab.TryGetValue(go, out page))
        {
            // Page p asks for servers p*10+1 to (p+1)*10, e.g. page 2 gives 21 to 30, whatever the
            // list size.
            RefreshServerListview(page * SERVERS_PER_PAGE + 1, (page + 1) * SERVERS_PER_PAGE);
        }
    }

    private void RecommendServierBtnOnClick(GameObject go)
    {
        m_TuiJianPanel.SetActive(false);
        m_CommonServerPanel.SetActive(false);
        m_RecommendServerPanel.SetActive(true);
        // go may be null, which switches panels without touching any tab.
        if (go != null)
        {
            go.SetActive(true);
            HighlightTab(go);
        }
    }

    private void InitRecommendServerList()
    {
        RefreshAllSreverListView();
    }

    private void InitTuiJianServer()
    {
        // Earlier rows go back to the itemRoot04 pool before the rebuild, so repeated calls do not
        // pile up rows.
        NGUITools.HideChildren(m_TuiJianGrid, itemRoot04);
        for (int i = 0; i < m_lstServer.Count; i++)
        {
            // Only rows with IsTuiJian exactly 1 appear, in table order.
            if (m_lstServer[i].IsTuiJian == 1)
            {
                GameObject go = NGUITools.GetChild(m_TuiJianGrid.gameObject, itemRoot04, m_serverListItemObj);
                InitServerItemInfo(CheckAndAddComp<ServerItemProperty>(go), m_lstServer[i], m_TuiJianScrolView);
            }
        }
        // Reposition lays out the new rows before ResetPosition returns the scroll view to its
        // start.
        m_TuiJianGrid.Reposition();
        m_TuiJianScrolView.ResetPosition();
    }

    private void InitServerItemInfo(ServerItemProperty item, Tab_fwqlist server, UIScrollView scrollView)
    {
        // Rows come from a pool and may have served the my-roles page, so the role and face parts
        // are reset first.
        item.IsOwnedAccountPage = false;
        item.m_ownedAccountData = null;
        item.m_roleInfoContainer.SetActive(false);
        item.m_faceContainer.SetActive(false);
        item.ServerName = server.ServerName;
        item.ServerIP = server.Ip;
        item.IndexNumber = server.Id;
        item.m_ServerList = server;
        item.SetServerNameInPlayerInfo(false);
        // m_selectedServerObj.IndexNumber starts at -1, so no row is selected until a server is
        // chosen.
        item.Selected = server.Id == m_selectedServerObj.IndexNumber;

        // A start time of -1 means none; any other value goes through GetOpenTime.
        string openTime = server.ServerStartTime != -1 ? GetOpenTime(server.ServerStartTime) : string.Empty;
        // A non-empty open time forces sprite 3; otherwise ServerState picks the sprite, e.g.
        // state 1 gives "server_smooth", so ServerState must be 0 to 4.
        item.m_flag.spriteName = m_ServerState[string.IsNullOrEmpty(openTime) ? server.ServerState : 3];
        item.m_openTimeLabel.text = openTime;

        // The drag component is added only when missing, so a reused row keeps just one; it is
        // then pointed at this list's scroll view.
        UIDragScrollView drag = item.gameObject.GetComponent<UIDragScrollView>();
        if (drag == null)
        {
            drag = item.gameObject.AddComponent<UIDragScrollView>();
        }
        drag.scrollView = scrollView;
        UIEventListener.Get(item.gameObject).onClick = OnServerItemClick;
    }
}
