/// <summary>
/// A client setting row: an id and one integer parameter.
/// </summary>
public class FB_ClientConfig : TableRow
{
    public int Param;

    public override void Load(string dataRow)
    {
        string[] list = TableParser.Split(dataRow, 2);
        ID = TableParser.Int(list[0]);
        Param = TableParser.Int(list[1]);
    }
}
