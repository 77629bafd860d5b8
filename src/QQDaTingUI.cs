/*
 * A Unity panel with three tabs (NewHand, Daily, Level) that share one gift list panel, with a red
 * dot on each tab. Awake binds the nodes, registers two event handlers, selects the NewHand tab,
 * and then evaluates every red dot. A tab click records the current tab, refills the shared list
 * and swaps each tab's Active and UnActive children. A reward-init event refreshes the list only
 * when that reward belongs to the open tab. OnDestroy removes the same two handlers.
 */
using UnityEngine;
using Shark;

public class QQDaTingUI : ComponentBase
{
	/// <summary>
	/// Each tag object must have "Active" and "UnActive" children. The click listener sits on
	/// UnActive, so only an unselected tab reacts to clicks.
	/// </summary>
	private GameObject m_NewHandTag;
	private GameObject m_LevelTag;
	private GameObject m_DailyTag;

	private GameObject m_NewHandRedPoint;
	private GameObject m_LevelRedPoint;
	private GameObject m_DailyRedPoint;
	
	private QQDaTingGiftPanel m_LevelGift;

	private UIButton m_BtnClose;

	/// <summary>
	/// Holds the enum default 0, which is not a member, until Awake selects NewHand.
	/// UpdateRewardPanel filters incoming events against this value.
	/// </summary>
	private TabType m_CurType;

	// 1 新手福利 2 每日大玩咖 3 等级大玩咖
	public enum TabType
	{
		NewHand = 1,
		Daily = 2,
		Level = 3
	}

	/// <summary>
	/// Read through the game manager on every access, so it always reflects the current player data
	/// pool.
	/// </summary>
	QQGameData daTingData
	{
		get
		{
			return GameManager.gameManager.PlayerDataPool.QQGameData;
		}
	}
	/// <summary>
	/// 初始化inspector中节点绑定赋值
	/// </summary>
	private void InitInspector()
	{
		// Slot 0 of m_lstGameObj is not read here. The tags sit in NewHand, Level, Daily order,
		// which differs from the enum order.
		AttributeList attrList = GetAttrList();
		m_NewHandTag = attrList.m_lstGameObj[1];             // 新手福利标签
		m_LevelTag = attrList.m_lstGameObj[2];               // 等级大玩咖标签
		m_DailyTag = attrList.m_lstGameObj[3];               // 每日大玩咖标签

		m_NewHandRedPoint = attrList.m_lstGameObj[4];     // 新手福利红点
		m_LevelRedPoint = attrList.m_lstGameObj[5];       // 等级大玩咖红点
		m_DailyRedPoint = attrList.m_lstGameObj[6];       //  每日大玩咖红点

		// This one panel serves all three tabs; UpdateList switches its contents by tab.
		m_LevelGift = CheckAndAddComp<QQDaTingGiftPanel>(attrList.m_lstGameObj[7]);

		m_BtnClose = attrList.m_lstUIButton[0];

		// Wired last because the listeners dereference the tag objects assigned above.
		InitBtnOnClickEvent();
	}
	/// <summary>
	/// 初始化事件绑定
	/// </summary>
	private void InitBtnOnClickEvent()
	{
		UIEventListener.Get(m_NewHandTag.transform.Find("UnActive").gameObject).onClick = this.OnNewHandClick;
		UIEventListener.Get(m_LevelTag.transform.Find("UnActive").gameObject).onClick = this.OnLevelClick;
		UIEventListener.Get(m_DailyTag.transform.Find("UnActive").gameObject).onClick = this.OnDailyClick;
		m_BtnClose.onClick.Add(new EventDelegate(OnClickClose));
	}
	/// <summary>
	/// 脚本绑定后立即调用
	/// </summary>
	public override void Awake()
	{
		// The nodes must be bound before OnNewHandClick, which calls into m_LevelGift. Handlers
		// are registered before the first list fill.
		InitInspector();
		HandleOnEnable();
		
		// The GameObject argument is unused, so null is passed. This initial selection also plays
		// the tab sound.
		OnNewHandClick(null);
		
		CheckAllRedPoint();
	}
	/// <summary>
	/// 关闭触发
	/// </summary>
	public override void OnDestroy()
	{
		// Pairs with the HandleOnEnable call in Awake. Registration follows the object's lifetime,
		// not its enabled state.
		HandleOnDisable();
	}
	public void HandleOnEnable()
	{
		// The int payload is a reward id that is looked up in UpdateRewardPanel.
		CEventManager.Instance.RegisterEvent<int>(EEventType.Event_QQDaTingRewardInit, this.UpdateRewardPanel);
		CEventManager.Instance.RegisterEvent(EEventType.Event_CheckFlashRedPoint, this.CheckAllRedPoint);
        
	}

	public void HandleOnDisable()
	{
		CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_QQDaTingRewardInit, this.UpdateRewardPanel);
		CEventManager.Instance.UnRegisterEvent(EEventType.Event_CheckFlashRedPoint, this.CheckAllRedPoint);
	}
	public void OnClickClose()
	{
		GameManager.gameManager.SoundManager.PlaySoundEffect(22002);
		UIManager.CloseUI(861);
		// Lets other views recompute their red dots once this panel has closed.
		CEventManager.Instance.FireEvent(EEventType.Event_CheckAllRedPoint_RightNow);
	}
	public void OnNewHandClick(GameObject vObj)
	{
		OnTabClick(TabType.NewHand);
	}

	public void OnLevelClick(GameObject vObj)
	{
		OnTabClick(TabType.Level);

	}
	public void OnDailyClick(GameObject vObj)
	{
		OnTabClick(TabType.Daily);
	}
	/// <summary>
	/// 切换标签
	/// </summary>
	/// <param name="nType"></param>
	private void OnTabClick(TabType nType)
	{
		// Set before UpdateList so that later reward events are compared against the tab now
		// shown.
		m_CurType = nType;
		m_LevelGift.UpdateList(nType);
		SetAllTabAcitve(nType);

		GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
	}
	/// <summary>
	/// 设置各标签的选中状态
	/// </summary>
	public void SetAllTabAcitve(TabType nType)
	{
		// For any enum value, exactly one tag shows Active and the other two show UnActive.
		m_NewHandTag.transform.Find("Active").gameObject.SetActive(nType == TabType.NewHand);
		m_NewHandTag.transform.Find("UnActive").gameObject.SetActive(nType != TabType.NewHand);

		m_LevelTag.transform.Find("Active").gameObject.SetActive(nType == TabType.Level);
		m_LevelTag.transform.Find("UnActive").gameObject.SetActive(nType != TabType.Level);

		m_DailyTag.transform.Find("Active").gameObject.SetActive(nType == TabType.Daily);
		m_DailyTag.transform.Find("UnActive").gameObject.SetActive(nType != TabType.Daily);
	}

	//向Panel传递数据，创建并通知panel刷新节点
    void UpdateRewardPanel(int id)
    {
		Debug.Log("UpdateRewardPanel");
		// An unknown id returns early with nothing refreshed.
		var reward = FB_QQDaTingRewardProvider.Instance.GetDataById(id);
		if (reward == null)
		{
			return;
		}

		// For example, a Daily reward (Type 2) arriving while the Level tab (3) is open is
		// ignored.
		if ((int)m_CurType != reward.Type)
		{
			return;
		}

		m_LevelGift.UpdateList(m_CurType, false);
    }

	//检查标签上的红点
	public void CheckAllRedPoint()
    {
		// Each dot is evaluated on its own, so several tabs can show a dot at once.
		m_DailyRedPoint.SetActive(daTingData.CheckQQDatingRedPiont((int)QQDaTingUI.TabType.Daily));

		m_LevelRedPoint.SetActive(daTingData.CheckQQDatingRedPiont((int)QQDaTingUI.TabType.Level));
		m_NewHandRedPoint.SetActive(daTingData.CheckQQDatingRedPiont((int)QQDaTingUI.TabType.NewHand));
	}

}
