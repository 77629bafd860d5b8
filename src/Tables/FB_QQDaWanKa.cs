/// <summary>
/// 豪华大玩咖等级（Resources/Table/QQDaWanKa.txt）
/// </summary>
public class FB_QQDaWanKa : IDataUnit
{
    public int ID;
    public int Level;

    public void Load(string dataRow)
    {
        string[] list = TableParser.Split(dataRow, 2);
        ID = TableParser.Int(list[0]);
        Level = TableParser.Int(list[1]);
    }

    public int GetId()
    {
        return ID;
    }
}
