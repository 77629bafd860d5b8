/// <summary>
/// 角色基础属性：所用模型（Resources/Table/RoleBaseAttr.txt）
/// </summary>
public class FB_RoleBaseAttr : IDataUnit
{
    public int ID;
    public int CharModelID;

    public void Load(string dataRow)
    {
        string[] list = TableParser.Split(dataRow, 2);
        ID = TableParser.Int(list[0]);
        CharModelID = TableParser.Int(list[1]);
    }

    public int GetId()
    {
        return ID;
    }
}
