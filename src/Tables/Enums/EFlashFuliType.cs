/// <summary>
/// Flash-lobby reward kinds: FB_FlashDaTingReward.Type and the tab ids of the Flash-lobby window.
/// </summary>
public enum EFlashFuliType
{
    VipDailyGift = 1,
    LobbyLogin = 2,
    BindMobile = 3,
    RealNameAuth = 4,
}
