/// <summary>
/// A row pairing a character model id with its model height.
/// </summary>
public class FB_CharModel : TableRow
{
    public float ModelHeight;

    public override void Load(string dataRow)
    {
        string[] list = TableParser.Split(dataRow, 2);
        ID = TableParser.Int(list[0]);
        ModelHeight = TableParser.Float(list[1]);
    }
}
