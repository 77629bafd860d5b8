/// <summary>
/// 镜头效果：类型及其参数（Resources/Table/CameraEffect.txt）
/// </summary>
public class FB_CameraEffect : IDataUnit
{
    public int ID;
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

    public void Load(string dataRow)
    {
        string[] list = TableParser.Split(dataRow, 3);
        ID = TableParser.Int(list[0]);
        Type = TableParser.Int(list[1]);
        m_ParamList = TableParser.FloatList(list[2]);
    }

    public int GetId()
    {
        return ID;
    }
}
