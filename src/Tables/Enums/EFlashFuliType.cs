/// <summary>
/// Four reward kinds, numbered 1 to 4, for the Type column of a reward table.
/// </summary>
public enum EFlashFuliType
{
    VipDailyGift = 1,
    LobbyLogin = 2,
    BindMobile = 3,
    RealNameAuth = 4,
}
