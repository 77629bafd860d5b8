/// <summary>
/// A skin row linking a skin id to a model id.
/// </summary>
public class FB_PlayerSkinBase : TableRow
{
    public int ModelID;

    public override void Load(string dataRow)
    {
        string[] list = TableParser.Split(dataRow, 2);
        ID = TableParser.Int(list[0]);
        ModelID = TableParser.Int(list[1]);
    }
}
