// Flag is an EMissionFlagId for Once rows, an EMissionDataId for Weekly ones.
public class FB_QQDaWanKaReward : TableRow
{
    public int Level;
    public int Type;
    public int Flag;

    public override void Load(string dataRow)
    {
        string[] list = TableParser.Split(dataRow, 4);
        ID = TableParser.Int(list[0]);
        Level = TableParser.Int(list[1]);
        Type = TableParser.Int(list[2]);
        Flag = TableParser.Int(list[3]);
    }
}
