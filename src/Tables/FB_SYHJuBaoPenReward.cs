/// <summary>
/// 聚宝盆奖励（id 即充值档位 id）（Resources/Table/SYHJuBaoPenReward.txt）
/// </summary>
public class FB_SYHJuBaoPenReward : IDataUnit
{
    public int ID;

    public void Load(string dataRow)
    {
        string[] list = TableParser.Split(dataRow, 1);
        ID = TableParser.Int(list[0]);
    }

    public int GetId()
    {
        return ID;
    }
}
