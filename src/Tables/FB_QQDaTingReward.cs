/// <summary>
/// QQ 大厅福利：Type = QQDaTingUI.TabType；Param = 所需等级（<= 0 不限）；Flag = 领取后置位的 EMissionFlagId（Resources/Table/QQDaTingReward.txt）
/// </summary>
public class FB_QQDaTingReward : IDataUnit
{
    public int ID;
    public int Type;
    public int Param;
    public int Flag;

    public void Load(string dataRow)
    {
        string[] list = TableParser.Split(dataRow, 4);
        ID = TableParser.Int(list[0]);
        Type = TableParser.Int(list[1]);
        Param = TableParser.Int(list[2]);
        Flag = TableParser.Int(list[3]);
    }

    public int GetId()
    {
        return ID;
    }
}
