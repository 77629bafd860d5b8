/*
 * Shows the reward rows of one welfare category in a scrolling grid. FlashDaTingUI calls
 * UpdateList when a tab changes or the data updates. UpdateList turns on the header object for
 * that category, takes the rows of that type from FB_FlashDaTingRewardProvider through
 * GetGiftList, and fills one FlashDaTingGiftTag per row. Awake makes two empty nodes that serve as
 * item pools: one for rows built from the VIP template and one for rows built from the general
 * template. mLastSelectType records which pool the grid's current children belong to.
 */
using System;
using System.Collections.Generic;
using Shark;
using UnityEngine;

/// <summary>
/// Description：闪电大厅礼包界面
/// </summary>
internal class FlashDaTingGiftPanel : ComponentBase
{
    public GameObject m_LevelGiftTag;
    public GameObject m_GiftTag;
    public UIScrollView m_ScrollView;
    public UIGrid m_Grid;

    public GameObject mBindMobileSp;
    public GameObject mRealNameAuthSp;
    public GameObject mLoppyLoginSp;
    public GameObject mFlashVipSp;

    /// <summary>
    /// Pool node for items built from m_LevelGiftTag, the VIP daily gift rows; itemRoot does the
    /// same for rows built from m_GiftTag.
    /// </summary>
    GameObject levelItemRoot=null;
    GameObject itemRoot = null;
    EFlashFuliType mLastSelectType;


    public override void Awake()
    {
        AttributeList tAttrList = GetAttrList();

        m_LevelGiftTag = tAttrList.m_lstGameObj[0];
        m_GiftTag = tAttrList.m_lstGameObj[1];
        m_ScrollView = tAttrList.m_lstGameObj[2].GetComponent<UIScrollView>();
        m_Grid = tAttrList.m_lstGameObj[3].GetComponent<UIGrid>();

        mBindMobileSp = tAttrList.m_lstGameObj[4];
        mRealNameAuthSp= tAttrList.m_lstGameObj[5];
        mLoppyLoginSp= tAttrList.m_lstGameObj[6];
        mFlashVipSp= tAttrList.m_lstGameObj[7];

        if (levelItemRoot == null)
        {
            levelItemRoot = UIManager.CreateEmptyNode(gameObject);
        }
        if (itemRoot == null)
        {
            itemRoot = UIManager.CreateEmptyNode(gameObject);
        }
        levelItemRoot.name = "levelItemRoot";
        itemRoot.name = "itemRoot";
    }



    public void UpdateList(EFlashFuliType nType)
    {
        mLoppyLoginSp.SetActive(nType== EFlashFuliType.LobbyLogin);
        mRealNameAuthSp.SetActive(nType == EFlashFuliType.RealNameAuth);
        mBindMobileSp.SetActive(nType == EFlashFuliType.BindMobile);
        mFlashVipSp.SetActive(nType == EFlashFuliType.VipDailyGift);

        GameObject nFabGo= nType == EFlashFuliType.VipDailyGift ? m_LevelGiftTag : m_GiftTag;
        // Children are handed back to the pool of the type shown last time, not the new one, so
        // items from each template return to the node they came from.
        NGUITools.HideChildren(m_Grid, mLastSelectType == EFlashFuliType.VipDailyGift? levelItemRoot : itemRoot);
       
        List<FB_FlashDaTingReward> vDatas = GetGiftList(nType);
        for (int i = 0; i < vDatas.Count; i++)
        {
            // The pool and the template are chosen together by the new type, so VIP rows always
            // use m_LevelGiftTag and all other types use m_GiftTag.
            GameObject go = NGUITools.GetChild(m_Grid.gameObject,  nType == EFlashFuliType.VipDailyGift ? levelItemRoot : itemRoot, nFabGo);
            go.SetActive(true);

            FlashDaTingGiftTag tGiftItem = this.CheckAndAddComp<FlashDaTingGiftTag>(go);
            tGiftItem.Init(vDatas[i], i, m_ScrollView);
        }

        m_Grid.Reposition();
        m_ScrollView.ResetPosition();
        mLastSelectType = nType;
    }


    List<FB_FlashDaTingReward> GetGiftList(EFlashFuliType nType)
    {
        List<FB_FlashDaTingReward> Alldata = FB_FlashDaTingRewardProvider.Instance.ListData;

        List<FB_FlashDaTingReward> tRlt = new List<FB_FlashDaTingReward>();

        foreach (FB_FlashDaTingReward item in Alldata)
        {
            if (item.Type == (int)nType)
            {
                tRlt.Add(item);
            }
        }

        // Only VIP rows are reordered; other types keep the order in which the provider lists
        // them.
        if (nType == EFlashFuliType.VipDailyGift)
        {
            tRlt.Sort(Sortfunc);
        }

        return tRlt;
    }

    int Sortfunc(FB_FlashDaTingReward x, FB_FlashDaTingReward y)
    {
        int xScore = FlashMgr.Instance.GetVipPrizeStatus(x);
        int yScore = FlashMgr.Instance.GetVipPrizeStatus(y);

        // A claimable row (status 1) scores 30000 minus its ID, a locked row (status 0) scores
        // 20000 minus its ID, and a claimed row (status 2) scores minus its ID. Example: a claimed
        // ID 3 scores -3 and a claimable ID 5 scores 29995. Returning y minus x sorts higher
        // scores first, giving claimable, then locked, then claimed, with lower IDs first within a
        // group while IDs stay below 10000.
        int CompareScore = x.ID * -1 + (xScore == 1 ? 30000 : (xScore == 0 ? 20000 : 0));
        int CompareScorey = y.ID * -1 + (yScore == 1 ? 30000 : (yScore == 0 ? 20000 : 0));

        return CompareScorey - CompareScore;
    }
}
