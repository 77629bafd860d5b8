/// <summary>
/// A row with an id and a list of effect ids. GetEffectIDList indexes that list directly, and the
/// list is empty until Load runs.
/// </summary>
public class FB_ActivityShowBase : TableRow
{
    private int[] m_EffectIDList = new int[0];

    public int GetEffectIDList(int j)
    {
        return m_EffectIDList[j];
    }

    public override void Load(string dataRow)
    {
        string[] list = TableParser.Split(dataRow, 2);
        ID = TableParser.Int(list[0]);
        m_EffectIDList = TableParser.IntList(list[1]);
    }
}
