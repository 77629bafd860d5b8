/// <summary>
/// 公告（包内兜底）；列顺序与 CDN 公告及 Tab_gonggao 相同（Resources/Table/gonggao.txt）
/// </summary>
public class FB_gonggao : IDataUnit
{
    public int ID;
    public string Name;
    public string RightTitle;
    public string Content;
    public string SignatureName;
    public string SignatureDate;
    public bool SignatureVisible;

    public void Load(string dataRow)
    {
        string[] list = TableParser.Split(dataRow, 7);
        ID = TableParser.Int(list[0]);
        Name = list[1];
        RightTitle = list[2];
        Content = list[3];
        SignatureName = list[4];
        SignatureDate = list[5];
        SignatureVisible = TableParser.Bool(list[6]);
    }

    public int GetId()
    {
        return ID;
    }
}
