/*
 * Login-session state shared through GameManager: account data, the secondary server list keyed by
 * int, owned characters and whether the placard was opened.
 */
using System.Collections.Generic;

public class LoginData
{
    public AccData AccData = new AccData();
    public Dictionary<int, Tab_fwqlist> SecServerList = new Dictionary<int, Tab_fwqlist>();
    public List<OwnedAccount> OwnedAccounts = new List<OwnedAccount>();
    public bool m_isOpenedPlacardUI;
}
