/// <summary>
/// State of the server shown on the login screen's server button. Setting ServerName also updates
/// the label when one is attached, and IndexNumber starts at -1 so no server row matches.
/// </summary>
public class SelectedServerObj
{
    public UISprite m_stateIcon;
    public UILabel m_nameLabel;
    public string ServerIP;
    public int IndexNumber = -1;
    public Tab_fwqlist m_ServerList;
    private string m_ServerName;

    public string ServerName
    {
        get { return m_ServerName; }
        set
        {
            m_ServerName = value;
            if (m_nameLabel != null)
            {
                m_nameLabel.text = value;
            }
        }
    }
}
