/// <summary>
/// Holds one account's login and channel fields as plain public values, and every string field
/// starts empty rather than null. AccountInfo reads m_account from it to request the account's role
/// list from the CDN.
/// </summary>
public class AccData
{
    public string m_account = string.Empty;
    public string m_accountName = string.Empty;
    public int m_nIdChannel;
    public string m_strSign = string.Empty;
    public string m_strSession = string.Empty;
    public string m_strToken = string.Empty;
    public string m_strVerifyUrl = string.Empty;
    public string m_strChannelData = string.Empty;
    public string m_strGameId = string.Empty;
    public string m_strGameKey = string.Empty;
    public string m_pf = string.Empty;
    public string m_pfkey = string.Empty;
    public string m_accessToken = string.Empty;
    public int ysdkLoginType;
    public string m_strUmid = string.Empty;
    public int m_nUnderAge;
    public string m_strOaid = string.Empty;
    public string m_CpdPi = string.Empty;
    public int m_IsVisitor;
    public string m_time = string.Empty;
    public string m_sdkUserId = string.Empty;
    public string m_strServerName = string.Empty;
}
