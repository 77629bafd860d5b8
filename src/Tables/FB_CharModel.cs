/// <summary>
/// 角色模型：模型高度（米）（Resources/Table/CharModel.txt）
/// </summary>
public class FB_CharModel : IDataUnit
{
    public int ID;
    public float ModelHeight;

    public void Load(string dataRow)
    {
        string[] list = TableParser.Split(dataRow, 2);
        ID = TableParser.Int(list[0]);
        ModelHeight = TableParser.Float(list[1]);
    }

    public int GetId()
    {
        return ID;
    }
}
