/// <summary>
/// 装备：部位（0 = 武器）与外观模型（Resources/Table/EquipAttr.txt）
/// </summary>
public class FB_EquipAttr : IDataUnit
{
    public int ID;
    public int Component;
    public int ModelId;

    public void Load(string dataRow)
    {
        string[] list = TableParser.Split(dataRow, 3);
        ID = TableParser.Int(list[0]);
        Component = TableParser.Int(list[1]);
        ModelId = TableParser.Int(list[2]);
    }

    public int GetId()
    {
        return ID;
    }
}
