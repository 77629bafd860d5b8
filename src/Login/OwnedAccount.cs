/// <summary>
/// One owned character: name, level, server id, nMenPai, sex and character id.
/// </summary>
public class OwnedAccount
{
    public string charName;
    public int nLevel;
    public int nServerId;
    public int nMenPai;
    public int sex;
    public long lCharId;
}
