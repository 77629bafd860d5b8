// Tier id = inlaid level sum / 100 + 1; attribute names are StrDictionary ids, values hundredths of a percent.
public class FB_DiamondGongZhenAll : TableRow
{
    public int LvSum;
    private int[] m_AttrIdList = new int[0];
    private int[] m_AttrValueList = new int[0];

    public int GetAttrIdList(int j)
    {
        return m_AttrIdList[j];
    }

    public int GetAttrValueList(int j)
    {
        return m_AttrValueList[j];
    }

    public override void Load(string dataRow)
    {
        string[] list = TableParser.Split(dataRow, 4);
        ID = TableParser.Int(list[0]);
        LvSum = TableParser.Int(list[1]);
        m_AttrIdList = TableParser.IntList(list[2]);
        m_AttrValueList = TableParser.IntList(list[3]);
    }
}
