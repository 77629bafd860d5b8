/*
 * Hosts the welfare window, with four tab buttons on the left and the shared FlashDaTingGiftPanel
 * on the right. Awake binds the panel and the close button, builds the tabs, and registers for
 * Event_UpdteFlashDaTing, which rebuilds the current list and every tab's red point. Clicking a
 * tab calls back into OnTabBtnStatusChange, which updates every tab's look and redraws the panel
 * for that type.
 */
using Shark;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Description：新晋大厅界面
/// </summary>
internal class FlashDaTingUI:ComponentBase
{
    private FlashDaTingGiftPanel m_LevelGift;

    private List<FlashTagbtn> mTabBtnLst;//左边的分页按钮集合
    private EFlashFuliType mCurType;   //当前选中


    public override void Awake()
    {
        mTabBtnLst = new List<FlashTagbtn>();
        AttributeList tAttrList = GetAttrList();

        m_LevelGift = this.CheckAndAddComp<FlashDaTingGiftPanel>(tAttrList.m_lstGameObj[0]);

        tAttrList.m_lstUIButton[0].onClick.Add(new EventDelegate(OnClickClose));
        Init(tAttrList.m_lstGameObj[1].transform);

        OnEnable();
    }

    /// <summary>
    /// 设置左边那四个tags的信息
    /// </summary>
    /// <param name="topTr"></param>
    private void Init(Transform topTr)
    {
        int tPageType = (int)EFlashFuliType.VipDailyGift;

        List<FB_FlashDaTingReward> AllData = FB_FlashDaTingRewardProvider.Instance.ListData;
        Dictionary<int, bool> TypeMap = new Dictionary<int, bool>();
        foreach (FB_FlashDaTingReward item in AllData)
        {
            TypeMap[item.Type] = true;
        }

        // The first four children of topTr become tabs with IDs 1 to 4 in child order, so each
        // child's position must match its EFlashFuliType value.
        for (int i = 1; i <=4; i++)
        {
            Transform tTrans = topTr.GetChild(i-1);
            if(null!=tTrans)
            {
                FlashTagbtn tTagFrame = this.CheckAndAddComp<FlashTagbtn>(tTrans.gameObject);
                tTagFrame.SetData(i, OnTabBtnStatusChange);
                mTabBtnLst.Add(tTagFrame);



            }

        }
        // The window opens on the VIP daily gift tab.
        OnTabBtnStatusChange(tPageType);
    }

    void OnTabBtnStatusChange(int type)
    {
        mCurType = (EFlashFuliType)type;
        //按钮音效
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        //清除界面
        foreach (FlashTagbtn item in mTabBtnLst)
        {
            // UpdateStatus also refreshes each tab's red point, so red points are redrawn on every
            // tab switch.
            item.UpdateStatus(type);
        }

        m_LevelGift.UpdateList(mCurType);
    }

    /// <summary>
    /// The event's int argument is ignored; the refresh always uses the currently selected type.
    /// </summary>
    void UpdateInfo(int id)
    {
        m_LevelGift.UpdateList(mCurType);

        //刷新左边按钮的红点
        foreach (FlashTagbtn item in mTabBtnLst)
        {
            item.UpdateRedPoint();
        }
    }

    public override void OnDestroy()
    {

        // Unregisters so that the event stops calling into a destroyed window.
        OnDisable();
    }
    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_UpdteFlashDaTing, UpdateInfo);
    }
    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_UpdteFlashDaTing, UpdateInfo);
    }
    public void OnClickClose()
    {
        //播放按钮音效
        GameManager.gameManager.SoundManager.PlaySoundEffect(22002);
        UIManager.CloseUI(UIInfo.FlashDaTingUI);
        // Fired after closing so that red points elsewhere reflect any claims made in this window.
        CEventManager.Instance.FireEvent(EEventType.Event_CheckAllRedPoint_RightNow);
    }
}
