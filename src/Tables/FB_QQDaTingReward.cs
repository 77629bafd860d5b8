// Type is a QQDaTingUI.TabType, Param the level needed (<= 0: none), Flag the EMissionFlagId set once claimed.
public class FB_QQDaTingReward : TableRow
{
    public int Type;
    public int Param;
    public int Flag;

    public override void Load(string dataRow)
    {
        string[] list = TableParser.Split(dataRow, 4);
        ID = TableParser.Int(list[0]);
        Type = TableParser.Int(list[1]);
        Param = TableParser.Int(list[2]);
        Flag = TableParser.Int(list[3]);
    }
}
