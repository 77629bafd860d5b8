/// <summary>
/// An occupation row with default model, female model and default weapon ids, read from the three
/// columns after the id.
/// </summary>
public class FB_OccupationBase : TableRow
{
    public int DefaultModel;
    public int FemaleModel;
    public int DefaultWeapon;

    public override void Load(string dataRow)
    {
        string[] list = TableParser.Split(dataRow, 4);
        ID = TableParser.Int(list[0]);
        DefaultModel = TableParser.Int(list[1]);
        FemaleModel = TableParser.Int(list[2]);
        DefaultWeapon = TableParser.Int(list[3]);
    }
}
