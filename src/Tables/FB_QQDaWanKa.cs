/// <summary>
/// A two-column row holding an id and a level.
/// </summary>
public class FB_QQDaWanKa : TableRow
{
    public int Level;

    public override void Load(string dataRow)
    {
        string[] list = TableParser.Split(dataRow, 2);
        ID = TableParser.Int(list[0]);
        Level = TableParser.Int(list[1]);
    }
}
