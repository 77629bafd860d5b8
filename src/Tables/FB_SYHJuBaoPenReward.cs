/// <summary>
/// A reward row whose Load reads only the id column.
/// </summary>
public class FB_SYHJuBaoPenReward : TableRow
{
    public override void Load(string dataRow)
    {
        string[] list = TableParser.Split(dataRow, 1);
        ID = TableParser.Int(list[0]);
    }
}
