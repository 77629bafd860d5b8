/// <summary>
/// 战宠数据：战术等级由服务器下发
/// </summary>
public class WarPetData
{
    private int m_TacticalLevel = 1;

    public int GetTacticalLevel()
    {
        return m_TacticalLevel;
    }

    /// <summary>
    /// 战术等级最低为 1
    /// </summary>
    public void SetTacticalLevel(int level)
    {
        m_TacticalLevel = level < 1 ? 1 : level;
    }
}
