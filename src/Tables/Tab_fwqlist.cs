/// <summary>
/// One server of the server list the CDN sends (and of the fallback table fwqlist.txt, same
/// columns): Id, ServerName, Ip, Port, ServerState, IsTuiJian, ServerStartTime, Weight, WorldId.
/// </summary>
public class Tab_fwqlist : IDataUnit
{
    public int Id;

    public string ServerName;

    public string Ip;

    public int Port;

    /// <summary>
    /// Index of the state icon on the login screen (3 = not open yet, shown by start time).
    /// </summary>
    public int ServerState;

    /// <summary>
    /// 1 = recommended
    /// </summary>
    public int IsTuiJian;

    /// <summary>
    /// Opening time packed as YYMMDDhhmm, or -1 for none.
    /// </summary>
    public long ServerStartTime;

    public int Weight;

    /// <summary>
    /// The world the server belongs to; owned roles name their server by it.
    /// </summary>
    public int WorldId;

    public void Load(string dataRow)
    {
        string[] list = TableParser.Split(dataRow, 9);
        Id = TableParser.Int(list[0]);
        ServerName = list[1];
        Ip = list[2].Trim();
        Port = TableParser.Int(list[3]);
        ServerState = TableParser.Int(list[4]);
        IsTuiJian = TableParser.Int(list[5]);
        ServerStartTime = TableParser.Long(list[6]);
        Weight = TableParser.Int(list[7]);
        WorldId = TableParser.Int(list[8]);
    }

    public int GetId()
    {
        return Id;
    }
}
