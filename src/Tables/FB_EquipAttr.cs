/// <summary>
/// An equipment row holding a component number and a model id, read from three columns.
/// </summary>
public class FB_EquipAttr : TableRow
{
    public int Component;
    public int ModelId;

    public override void Load(string dataRow)
    {
        string[] list = TableParser.Split(dataRow, 3);
        ID = TableParser.Int(list[0]);
        Component = TableParser.Int(list[1]);
        ModelId = TableParser.Int(list[2]);
    }
}
