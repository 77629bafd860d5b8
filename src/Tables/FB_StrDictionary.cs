/// <summary>
/// 字典文字；{0} 起为参数位置（Resources/Table/StrDictionary.txt）
/// </summary>
public class FB_StrDictionary : IDataUnit
{
    public int ID;
    public string StrDictionary;

    public void Load(string dataRow)
    {
        string[] list = TableParser.Split(dataRow, 2);
        ID = TableParser.Int(list[0]);
        StrDictionary = list[1];
    }

    public int GetId()
    {
        return ID;
    }
}
