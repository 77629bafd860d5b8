/*
 * Window that shows one of two objects depending on whether FlashMgr.IsSuperVip holds, with a
 * close button and a recharge button. Awake draws the window once and registers for
 * Event_MissionChange, so the choice is redrawn when mission data such as the recharge total
 * changes. OnDisable unregisters.
 */
using UnityEngine;

/// <summary>
/// Description：超级会员UI
/// </summary>
internal class FlashSuperVipUI : ComponentBase
{
    private GameObject mQQSecretNumGo;
    private GameObject mQQNumGo;

    public override void Awake()
    {
        base.Awake();
        AttributeList tAttrList = GetAttrList();

        tAttrList.m_lstUIButton[0].onClick.Add(new EventDelegate(OnCloseBtnClicked));
        tAttrList.m_lstUIButton[1].onClick.Add(new EventDelegate(OnRechargeBtnClicked));

        this.mQQSecretNumGo=tAttrList.m_lstGameObj[0];
        this.mQQNumGo = tAttrList.m_lstGameObj[1];

        UpdateInfo();
        OnEnable();

    }

    /// <summary>
    /// 刷新界面
    /// </summary>
    void UpdateInfo()
    {
        bool bVip=FlashMgr.Instance.IsSuperVip();
        UIChecker.SetActive(mQQSecretNumGo, !bVip);
        UIChecker.SetActive(mQQNumGo, bVip);
    }

    /// <summary>
    /// This window closes only from the callback given to ShowUI for the recharge window, after
    /// that call reports back.
    /// </summary>
    private void OnRechargeBtnClicked()
    {
        //打开充值界面
        UIManager.ShowUI(UIInfo.RechargeUI, (bool result, object[] args) =>
        {
            UIManager.CloseUI(UIInfo.FlashSuperVipUI);
        });
    }

    void OnCloseBtnClicked()
    {
        UIManager.CloseUI(UIInfo.FlashSuperVipUI);
    }

    public override void OnEnable()
    {
        base.OnEnable();
        CEventManager.Instance.RegisterEvent(EEventType.Event_MissionChange, UpdateInfo);
    }

    public override void OnDisable()
    {
        base.OnDisable();
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_MissionChange, UpdateInfo);
    }
    public override void OnDestroy()
    {
        base.OnDestroy();
        OnDisable();
    }
}
