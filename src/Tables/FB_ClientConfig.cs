/// <summary>
/// 客户端配置：一个整数参数（40102 = 选角倒计时秒数）（Resources/Table/ClientConfig.txt）
/// </summary>
public class FB_ClientConfig : IDataUnit
{
    public int ID;
    public int Param;

    public void Load(string dataRow)
    {
        string[] list = TableParser.Split(dataRow, 2);
        ID = TableParser.Int(list[0]);
        Param = TableParser.Int(list[1]);
    }

    public int GetId()
    {
        return ID;
    }
}
