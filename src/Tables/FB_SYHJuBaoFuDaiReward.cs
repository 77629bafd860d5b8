/// <summary>
/// 聚宝福袋奖励：所需充值次数（Resources/Table/SYHJuBaoFuDaiReward.txt）
/// </summary>
public class FB_SYHJuBaoFuDaiReward : IDataUnit
{
    public int ID;
    public int RechargeTimes;

    public void Load(string dataRow)
    {
        string[] list = TableParser.Split(dataRow, 2);
        ID = TableParser.Int(list[0]);
        RechargeTimes = TableParser.Int(list[1]);
    }

    public int GetId()
    {
        return ID;
    }
}
