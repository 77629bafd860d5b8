public class FB_gonggao : TableRow
{
    public string Name;
    public string RightTitle;
    public string Content;
    public string SignatureName;
    public string SignatureDate;
    public bool SignatureVisible;

    public override void Load(string dataRow)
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
}
