/// <summary>
/// 宝石共鸣：档位 id = 镶嵌总等级/100 + 1；属性名为字典 id，数值为万分比（Resources/Table/DiamondGongZhenAll.txt）
/// </summary>
public class FB_DiamondGongZhenAll : IDataUnit
{
    public int ID;
    public int LvSum;
    private int[] m_AttrIdList = new int[0];
    private int[] m_AttrValueList = new int[0];

    public int AttrIdListLength
    {
        get { return m_AttrIdList.Length; }
    }

    public int GetAttrIdList(int j)
    {
        return m_AttrIdList[j];
    }

    public int AttrValueListLength
    {
        get { return m_AttrValueList.Length; }
    }

    public int GetAttrValueList(int j)
    {
        return m_AttrValueList[j];
    }

    public void Load(string dataRow)
    {
        string[] list = TableParser.Split(dataRow, 4);
        ID = TableParser.Int(list[0]);
        LvSum = TableParser.Int(list[1]);
        m_AttrIdList = TableParser.IntList(list[2]);
        m_AttrValueList = TableParser.IntList(list[3]);
    }

    public int GetId()
    {
        return ID;
    }
}
