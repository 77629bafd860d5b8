using System.Collections.Generic;

/// <summary>
/// 主角货币：每种货币持有的数量，由服务器下发的角色数据填写
/// </summary>
public class MoneyData
{
    private Dictionary<MONEYTYPE, long> m_Money = new Dictionary<MONEYTYPE, long>();

    public void SetMoney(MONEYTYPE type, long count)
    {
        m_Money[type] = count;
    }

    public long GetMoney(MONEYTYPE type)
    {
        long count;
        return m_Money.TryGetValue(type, out count) ? count : 0;
    }

    /// <summary>
    /// True when at least count of that money is held.
    /// </summary>
    public bool CanDelMoney(MONEYTYPE type, int count)
    {
        if (count < 0)
        {
            return false;
        }
        return GetMoney(type) >= count;
    }

    public void Clear()
    {
        m_Money.Clear();
    }
}
