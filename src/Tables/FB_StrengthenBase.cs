/// <summary>
/// A strengthen row holding an id and a goal number.
/// </summary>
public class FB_StrengthenBase : TableRow
{
    public int GoalNum;

    public override void Load(string dataRow)
    {
        string[] list = TableParser.Split(dataRow, 2);
        ID = TableParser.Int(list[0]);
        GoalNum = TableParser.Int(list[1]);
    }
}
