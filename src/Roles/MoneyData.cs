/*
 * Keeps one balance per money type, and a type never set reads as 0. CanDelMoney allows a removal
 * only for a non-negative count no larger than the balance: a balance of 5 with a count of 6 gives
 * false.
 */
using System.Collections.Generic;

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

    public bool CanDelMoney(MONEYTYPE type, int count)
    {
        return count >= 0 && GetMoney(type) >= count;
    }

    public void Clear()
    {
        m_Money.Clear();
    }
}
