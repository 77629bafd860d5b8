// Type is an EFlashFuliType; Param is the VIP tier on VIP rows, else a StrDictionary id.
// Reward ids <= 0 are empty slots.
public class FB_FlashDaTingReward : TableRow
{
    public int Type;
    public int Param;
    private int[] m_RewardIDList = new int[0];
    private int[] m_RewardCountList = new int[0];

    public int RewardIDListLength
    {
        get { return m_RewardIDList.Length; }
    }

    public int GetRewardIDList(int j)
    {
        return m_RewardIDList[j];
    }

    public int GetRewardCountList(int j)
    {
        return m_RewardCountList[j];
    }

    public override void Load(string dataRow)
    {
        string[] list = TableParser.Split(dataRow, 5);
        ID = TableParser.Int(list[0]);
        Type = TableParser.Int(list[1]);
        Param = TableParser.Int(list[2]);
        m_RewardIDList = TableParser.IntList(list[3]);
        m_RewardCountList = TableParser.IntList(list[4]);
    }
}
