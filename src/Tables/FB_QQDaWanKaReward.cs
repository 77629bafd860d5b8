/// <summary>
/// 大玩咖奖励：Type 为 EQQDaWanKaRewardType；Flag 为 EMissionFlagId（一次）或 EMissionDataId（每周）（Resources/Table/QQDaWanKaReward.txt）
/// </summary>
public class FB_QQDaWanKaReward : IDataUnit
{
    public int ID;
    public int Level;
    public int Type;
    public int Flag;

    public void Load(string dataRow)
    {
        string[] list = TableParser.Split(dataRow, 4);
        ID = TableParser.Int(list[0]);
        Level = TableParser.Int(list[1]);
        Type = TableParser.Int(list[2]);
        Flag = TableParser.Int(list[3]);
    }

    public int GetId()
    {
        return ID;
    }
}
