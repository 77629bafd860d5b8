/// <summary>
/// Holds a tactical level that never drops below 1; any smaller value is stored as 1.
/// </summary>
public class WarPetData
{
    private int m_TacticalLevel = 1;

    public int GetTacticalLevel()
    {
        return m_TacticalLevel;
    }

    public void SetTacticalLevel(int level)
    {
        m_TacticalLevel = level < 1 ? 1 : level;
    }
}
