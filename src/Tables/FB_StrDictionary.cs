/// <summary>
/// A string table row whose second column is kept as text, without conversion.
/// </summary>
public class FB_StrDictionary : TableRow
{
    public string StrDictionary;

    public override void Load(string dataRow)
    {
        string[] list = TableParser.Split(dataRow, 2);
        ID = TableParser.Int(list[0]);
        StrDictionary = list[1];
    }
}
