/// <summary>
/// A five-column row: the id, the start and end effect ids, an animation id and a character model
/// id, read in that order.
/// </summary>
public class FB_BloodPossessedModel : TableRow
{
    public int EffectID;
    public int EndEffectID;
    public int AnimID;
    public int CharModelID;

    public override void Load(string dataRow)
    {
        string[] list = TableParser.Split(dataRow, 5);
        ID = TableParser.Int(list[0]);
        EffectID = TableParser.Int(list[1]);
        EndEffectID = TableParser.Int(list[2]);
        AnimID = TableParser.Int(list[3]);
        CharModelID = TableParser.Int(list[4]);
    }
}
