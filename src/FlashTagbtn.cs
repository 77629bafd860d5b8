/*
 * One tab button of the welfare window. SetData gives the button an ID equal to an EFlashFuliType
 * value and the callback to run on click. UpdateStatus switches between selected and unselected
 * art and refreshes the red point. IsHaveRedPoint works out the red point from FlashMgr, using the
 * same rules as FlashMgr.CheckFlashRedPointt.
 */
using System;
using UnityEngine;

/// <summary>
/// Description：闪电大厅左边页签的按钮
/// </summary>
internal class FlashTagbtn : ComponentBase
{
    private int mId;
    private GameObject mActiveGo;
    private GameObject mUnActiveGo;
    private GameObject mRedPointGo;
    private Action<int> OnSelectCallback;

    public override void Awake()
    {
        base.Awake();

        AttributeList tAttrList = GetAttrList();
        mActiveGo = tAttrList.m_lstGameObj[0];
        mUnActiveGo = tAttrList.m_lstGameObj[1];
        mRedPointGo = tAttrList.m_lstGameObj[2];

        UIEventListener.Get(gameObject).onClick = OnTabBtnClicked;
    }

    private void OnTabBtnClicked(GameObject go)
    {
        // SetData must run before the first click, because the callback is invoked without a null
        // check.
        OnSelectCallback(mId);
    }

    public void SetData(int id, Action<int> onTabBtnStatusChange)
    {
        mId = id;
        this.OnSelectCallback = onTabBtnStatusChange;
    }

    public void UpdateStatus(int id)
    {
        UIChecker.SetActive(mActiveGo, mId == id);
        // Exactly one of the two art objects is visible at any time.
        UIChecker.SetActive(mUnActiveGo, (mId == id) == false);
        UpdateRedPoint();
    }

    public void UpdateRedPoint()
    {
        UIChecker.SetActive(mRedPointGo,IsHaveRedPoint());
    }

    bool IsHaveRedPoint()
    {
        bool Result = false;
        if (mId == (int)EFlashFuliType.VipDailyGift)
        {
            for (int i = 1; i <= FlashMgr.Instance.GetViplvl(); i++)
            {
                if (FlashMgr.Instance.IsCanGetDayVipLvl(i))
                {
                    Result = true;
                    break;
                }
            }
        }
        else if (mId == (int)EFlashFuliType.LobbyLogin)
        {
            Result = FlashMgr.Instance.IsLoginByFlashCenter()
              && FlashMgr.Instance.IsCanGetLoppyLoginAward();
        }
        else if (mId == (int)EFlashFuliType.BindMobile)
        {
            // The red point shows while the phone is unbound, or while it is bound and the reward
            // is unclaimed; the adult-flag branch below follows the same pattern.
            Result = !FlashMgr.Instance.IsBindMobile() || FlashMgr.Instance.IsCanGetBindMobileReward();
        }
        else if (mId == (int)EFlashFuliType.RealNameAuth)
        {
            Result = !FlashMgr.Instance.IsAduit() || FlashMgr.Instance.IsCanAuditReward();
        }
        // An ID matching no branch gets no red point.
        return Result;
    }


}
