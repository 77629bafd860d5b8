// One server of the CDN server list. ServerStartTime is YYMMDDhhmm or -1.
public class Tab_fwqlist : IDataUnit
{
    public int Id;
    public string ServerName;
    public string Ip;
    public int Port;
    public int ServerState;
    public int IsTuiJian;
    public long ServerStartTime;
    public int Weight;
    public int WorldId;

    public void Load(string dataRow)
    {
        // Split throws FormatException when the row has fewer than nine tab-separated cells; extra
        // cells are allowed and ignored, so columns are read by position 0 to 8.
        string[] list = TableParser.Split(dataRow, 9);
        Id = TableParser.Int(list[0]);
        ServerName = list[1];
        // Only Ip is trimmed here; ServerName keeps any surrounding spaces from its cell.
        Ip = list[2].Trim();
        Port = TableParser.Int(list[3]);
        ServerState = TableParser.Int(list[4]);
        IsTuiJian = TableParser.Int(list[5]);
        // A long is needed: a start time in year 25, e.g. 2501011200, is above int.MaxValue,
        // 2147483647.
        ServerStartTime = TableParser.Long(list[6]);
        Weight = TableParser.Int(list[7]);
        WorldId = TableParser.Int(list[8]);
    }

    public int GetId()
    {
        return Id;
    }
}
