/// <summary>
/// Numeric ids of several UIs, used as registry keys in UIManager.
/// </summary>
public static class UIInfo
{
    public const int DiaGongZhenAttr = 601;
    public const int FlashDaTingUI = 602;
    public const int FlashSuperVipUI = 603;
    public const int RechargeUI = 604;
    public const int GuShenAttrSource = 605;
}
