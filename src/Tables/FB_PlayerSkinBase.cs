/// <summary>
/// 时装：外观模型（Resources/Table/PlayerSkinBase.txt）
/// </summary>
public class FB_PlayerSkinBase : IDataUnit
{
    public int ID;
    public int ModelID;

    public void Load(string dataRow)
    {
        string[] list = TableParser.Split(dataRow, 2);
        ID = TableParser.Int(list[0]);
        ModelID = TableParser.Int(list[1]);
    }

    public int GetId()
    {
        return ID;
    }
}
