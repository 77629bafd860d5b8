/// <summary>
/// 门派：男、女默认模型与默认武器（Resources/Table/OccupationBase.txt）
/// </summary>
public class FB_OccupationBase : IDataUnit
{
    public int ID;
    public int DefaultModel;
    public int FemaleModel;
    public int DefaultWeapon;

    public void Load(string dataRow)
    {
        string[] list = TableParser.Split(dataRow, 4);
        ID = TableParser.Int(list[0]);
        DefaultModel = TableParser.Int(list[1]);
        FemaleModel = TableParser.Int(list[2]);
        DefaultWeapon = TableParser.Int(list[3]);
    }

    public int GetId()
    {
        return ID;
    }
}
