/// <summary>
/// 血脉附体模型：附体特效、结束特效、动作与模型（Resources/Table/BloodPossessedModel.txt）
/// </summary>
public class FB_BloodPossessedModel : IDataUnit
{
    public int ID;
    public int EffectID;
    public int EndEffectID;
    public int AnimID;
    public int CharModelID;

    public void Load(string dataRow)
    {
        string[] list = TableParser.Split(dataRow, 5);
        ID = TableParser.Int(list[0]);
        EffectID = TableParser.Int(list[1]);
        EndEffectID = TableParser.Int(list[2]);
        AnimID = TableParser.Int(list[3]);
        CharModelID = TableParser.Int(list[4]);
    }

    public int GetId()
    {
        return ID;
    }
}
