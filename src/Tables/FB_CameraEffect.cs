/// <summary>
/// A row with an id, a type and a float parameter list. ParamListLength bounds the indexes that
/// GetParamList accepts, and the list is empty before Load runs.
/// </summary>
public class FB_CameraEffect : TableRow
{
    public int Type;
    private float[] m_ParamList = new float[0];

    public int ParamListLength
    {
        get { return m_ParamList.Length; }
    }

    public float GetParamList(int j)
    {
        return m_ParamList[j];
    }

    public override void Load(string dataRow)
    {
        string[] list = TableParser.Split(dataRow, 3);
        ID = TableParser.Int(list[0]);
        Type = TableParser.Int(list[1]);
        m_ParamList = TableParser.FloatList(list[2]);
    }
}
