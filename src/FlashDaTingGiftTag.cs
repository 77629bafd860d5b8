/*
 * Drives one reward row: its title, its list of reward icons and which action widget is visible.
 * The panel calls Init with a reward record, the row's index and the outer scroll view. Init sets
 * the title, gets a 0/1/2 status from FlashMgr through UpdateTakeState, and rebuilds the icons in
 * UpdateCommonGiftList. The take button sends a claim request for the record's ID, and the other
 * button opens the external page for the record's category.
 */
using System;
using Shark;
using UnityEngine;

/// <summary>
/// Description：Shark礼包界面 大厅对用的 
/// </summary>
internal class FlashDaTingGiftTag : ComponentBase
{
    public GameObject mActivityBtnGo;
    public GameObject mImgMissGo;
    public GameObject mNoActivityBtnGo;
    public GameObject mImgTakenGo;
    public GameObject mNoVipTipGo;

    
    public UILabel mTitle;
    public UIGrid m_CommonGrid;
    public GameObject m_CommonGiftObj;
    public GameObject CanOpenEffect;

    /// <summary>
    /// Pool node that holds reward icon objects hidden between calls to UpdateCommonGiftList.
    /// </summary>
    GameObject itemRoot01;
    int nIndex;//序号
    FB_FlashDaTingReward vData;

    public UIScrollView m_ScrollView;

    private AttributeList m_AttriList;
    public override void Awake()
    {
        if (itemRoot01 == null)
        {
            itemRoot01 = UIManager.CreateEmptyNode(gameObject);
        }
        InitAttr();
    }

    void InitAttr()
    {
        // The null check makes widget lookup and click binding happen once. The gift template is
        // hidden because it only serves as the source for copies.
        if (m_AttriList == null)
        {
            m_AttriList = GetAttrList();
            mActivityBtnGo = m_AttriList.m_lstGameObj[0];
            mImgMissGo = m_AttriList.m_lstGameObj[1];
            mNoActivityBtnGo = m_AttriList.m_lstGameObj[2];
            mImgTakenGo = m_AttriList.m_lstGameObj[3];

            mTitle = m_AttriList.m_lstLabel[0];
            m_CommonGrid = m_AttriList.m_lstGameObj[4].GetComponent<UIGrid>();
            m_CommonGiftObj = m_AttriList.m_lstGameObj[6].gameObject;
            CanOpenEffect = m_AttriList.m_lstGameObj[7].gameObject;
            mNoVipTipGo= m_AttriList.m_lstGameObj[8];

            CheckAndAddComp<SignGiftItem>(m_CommonGiftObj);
            UIEventListener.Get(mActivityBtnGo).onClick = OnClickTakeRewards;
            UIEventListener.Get(mNoActivityBtnGo).onClick = OnOpenURL;
            m_CommonGiftObj.SetActive(false);
        }
    }

    /// <summary>
    /// The scroll view is stored so that icon items built later can be linked to it; the
    /// two-argument overload leaves any earlier value unchanged.
    /// </summary>
    public void Init(FB_FlashDaTingReward Data, int Index, UIScrollView nScrollView)
    {
        m_ScrollView = nScrollView;

        Init(Data, Index);
    }

    public void Init(FB_FlashDaTingReward Data, int Index)
    {
        vData = Data;
        nIndex = Index;

        if (Data.Type == (int)EFlashFuliType.VipDailyGift)
        {
            // VIP rows treat Param as a level number, so Param 3 shows VIP3; other types treat
            // Param as a key into the client string table.
            mTitle.text = string.Format("VIP{0}",Data.Param);
        }
        else
        {
            mTitle.text = StrDictionary.GetClientDictionaryString(Data.Param);
        }

        UpdateTakeState();
        UpdateCommonGiftList(vData);

        // Rows are reused on every refresh, so the hint effect is created only when its holder has
        // no child yet.
        if (CanOpenEffect.transform.childCount <= 0)
        {
            EffectManager.Instance.CreateEffect("WSUIeffect/WS_UI_anniutishi_01_small", CanOpenEffect, 0, "BG_FirstEffect");
        }
    }

    private void OnClickTakeRewards(GameObject vObj)
    {
        // This only sends the request; the row is redrawn when FlashDaTingUI receives
        // Event_UpdteFlashDaTing and rebuilds the list.
        CG_FlashDaTingReward_Ask msg = new CG_FlashDaTingReward_Ask();
        msg.Id = vData.ID;
        NetworkSystem.Instance.SendMessage(msg);
         //播音效
         GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
    }

    private void OnOpenURL(GameObject vObj)
    {
        EFlashFuliType nType = (EFlashFuliType)vData.Type;
        // VIP rows never open a page, and a type matching none of the branches does nothing.
        if (nType == EFlashFuliType.VipDailyGift)
        {
            return;
        }
        else if (nType == EFlashFuliType.LobbyLogin)
        {
            FlashMgr.Instance.OpenFlashCenterUrl();
        }
        else if (nType == EFlashFuliType.BindMobile)
        {
            FlashMgr.Instance.OpenBindMobileUrl();
        }
        else if (nType == EFlashFuliType.RealNameAuth)
        {
            FlashMgr.Instance.OpenAuditUrl();
        }
    }

    /// <summary>
    /// 刷新状态
    /// </summary>
    public void UpdateTakeState()
    {
        // Status 0 means the precondition is not met, 1 means the reward can be claimed, and 2
        // means the precondition is met and the reward is already claimed. A type matching no
        // branch stays 0.
        int state = 0;
        EFlashFuliType nType = (EFlashFuliType)vData.Type;
        if (nType == EFlashFuliType.VipDailyGift)
        {
            state = FlashMgr.Instance.GetVipPrizeStatus(vData);
        }
        else if (nType == EFlashFuliType.LobbyLogin)
        {
            state=FlashMgr.Instance.GetLoppyLoginStatus(vData);
        }
        else if (nType == EFlashFuliType.BindMobile)
        {
            state = FlashMgr.Instance.GetBindMobileStatus(vData);
        }
        else if (nType == EFlashFuliType.RealNameAuth)
        {
            // Same rule as FlashMgr.GetAuditeStatus, computed inline here.
            if (!FlashMgr.Instance.IsAduit())
            {
                state = 0;
            }
            else if (FlashMgr.Instance.IsCanAuditReward())
            {
                state = 1;
            }
            else
            {
                state = 2;
            }
        }

        UIChecker.SetActive(mImgMissGo, false);
        // With status 0, VIP rows show the not-enough-VIP tip, while every other type shows the
        // button bound to OnOpenURL.
        if (state == 0)
        {
            if (nType == EFlashFuliType.VipDailyGift)
            {
                UIChecker.SetActive(mNoActivityBtnGo, false);
                UIChecker.SetActive(mNoVipTipGo, true);
            }
            else
            {
                UIChecker.SetActive(mNoActivityBtnGo, true);
                UIChecker.SetActive(mNoVipTipGo, false);
            }
        }
        else
        {
            UIChecker.SetActive(mNoActivityBtnGo, false);
            UIChecker.SetActive(mNoVipTipGo, false);
        }

        UIChecker.SetActive(mActivityBtnGo, state == 1);
        UIChecker.SetActive(mImgTakenGo, state == 2);
    }


    /// <summary>
    /// 刷新界面
    /// </summary>
    void UpdateCommonGiftList(FB_FlashDaTingReward vData)
    {
        // Existing icons return to the pool before the rebuild, so no icons from the previously
        // shown record remain.
        NGUITools.HideChildren(m_CommonGrid, itemRoot01);

        int nLength= vData.RewardIDListLength;
        for (int i = 0; i < nLength; i++)
        {
            int rewardId = vData.GetRewardIDList(i);
            int nCount = vData.GetRewardCountList(i);

            // Entries with a reward ID of zero or less are skipped, so the grid can show fewer
            // icons than RewardIDListLength.
            if (rewardId > 0)
            {
                GameObject go = NGUITools.GetChild(m_CommonGrid.gameObject, itemRoot01, m_CommonGiftObj);
                go.SetActive(true);

                // A component registered in ComponentFactory is preferred; one is added only when
                // none is found.
                SignGiftItem item = ComponentFactory.Inst.GetComponent<SignGiftItem>(go, null);
                if (item == null)
                {
                    item = CheckAndAddComp<SignGiftItem>(go);
                }
                // Set only when Init received a scroll view, so that the icon refers to the outer
                // list's scroll view.
                if (m_ScrollView != null)
                {
                    item.m_MaxScrollView = m_ScrollView;
                }

                //礼包可以显示优惠
                item.InitItem_Common(rewardId, nCount, true);
            }
        }
        m_CommonGrid.Reposition();
    }
}
