/// <summary>
/// Currency kinds numbered from 0, used as the keys of MoneyData.
/// </summary>
public enum MONEYTYPE
{
    MONEYTYPE_Coin = 0,
    MONEYTYPE_YuanBao = 1,
    MONEYTYPE_BindYuanBao = 2,
}
