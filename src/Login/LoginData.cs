using System.Collections.Generic;

/// <summary>
/// What the client knows about the signed-in account: the channel's sign-in data, the account's
/// roles on every server and the secondary server list.
/// </summary>
public class LoginData
{
    public AccData AccData = new AccData();
    public Dictionary<int, Tab_fwqlist> SecServerList = new Dictionary<int, Tab_fwqlist>();
    public List<OwnedAccount> OwnedAccounts = new List<OwnedAccount>();
    public bool m_isOpenedPlacardUI;
}
