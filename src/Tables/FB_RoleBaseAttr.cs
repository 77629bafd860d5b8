/// <summary>
/// A role row giving a character model id for each row id.
/// </summary>
public class FB_RoleBaseAttr : TableRow
{
    public int CharModelID;

    public override void Load(string dataRow)
    {
        string[] list = TableParser.Split(dataRow, 2);
        ID = TableParser.Int(list[0]);
        CharModelID = TableParser.Int(list[1]);
    }
}
