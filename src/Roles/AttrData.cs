/// <summary>
/// Level, MenPai and Sex as plain ints, each starting at 0. OnSelectRole writes Level.
/// </summary>
public class AttrData
{
    public int Level = 0;
    public int MenPai = 0;
    public int Sex = 0;
}
