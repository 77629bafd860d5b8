/// <summary>
/// 活动外观：按门派与性别排列的展示特效（8 项：门派 10..40 各男、女）（Resources/Table/ActivityShowBase.txt）
/// </summary>
public class FB_ActivityShowBase : IDataUnit
{
    public int ID;
    private int[] m_EffectIDList = new int[0];

    public int EffectIDListLength
    {
        get { return m_EffectIDList.Length; }
    }

    public int GetEffectIDList(int j)
    {
        return m_EffectIDList[j];
    }

    public void Load(string dataRow)
    {
        string[] list = TableParser.Split(dataRow, 2);
        ID = TableParser.Int(list[0]);
        m_EffectIDList = TableParser.IntList(list[1]);
    }

    public int GetId()
    {
        return ID;
    }
}
