/// <summary>
/// One of the account's roles on some server, as the "my roles" tab lists it.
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
