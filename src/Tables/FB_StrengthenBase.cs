/// <summary>
/// 变强目标：目标值（Resources/Table/StrengthenBase.txt）
/// </summary>
public class FB_StrengthenBase : IDataUnit
{
    public int ID;
    public int GoalNum;

    public void Load(string dataRow)
    {
        string[] list = TableParser.Split(dataRow, 2);
        ID = TableParser.Int(list[0]);
        GoalNum = TableParser.Int(list[1]);
    }

    public int GetId()
    {
        return ID;
    }
}
