/// <summary>
/// Hot-fix event ids for CEventManager.
/// </summary>
public enum EEventType
{
    Event_UpdteFlashDaTing,
    Event_CheckAllRedPoint_RightNow,
    Event_MissionChange,
    Event_QQDaTingRewardInit,
    Event_CheckFlashRedPoint,
    Event_LockSelectButton,
    Event_BackCreateRoleUI,
    Event_ResetGuaDianForRotateCamera,
    Event_CloseHpEffect,
    Event_StopAcRedBagEffect,
    Event_StartSDKLogin,
    Event_CloseChatPanel_Shot,
    Event_ClosePlacard,
    Event_CloseServerUI,
    Event_CloseQualitySetPanel,
    Event_CloseChatingSetPanel,
    Event_CheckAllRedPoint,
    Event_UpdateShouHuInfo,
    Event_BlessingRoleRed,
}
