/// <summary>
/// A reward row holding an id and a number of recharge times.
/// </summary>
public class FB_SYHJuBaoFuDaiReward : TableRow
{
    public int RechargeTimes;

    public override void Load(string dataRow)
    {
        string[] list = TableParser.Split(dataRow, 2);
        ID = TableParser.Int(list[0]);
        RechargeTimes = TableParser.Int(list[1]);
    }
}
