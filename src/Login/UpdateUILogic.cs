/// <summary>
/// Fetches the CDN texts the login needs into GfxLogicBrige: server list, notices, maintenance
/// text and the secondary server list.
/// </summary>
public static class UpdateUILogic
{
    public static bool CanVisitCDN()
    {
        return !string.IsNullOrEmpty(GfxLogicBrige.Instance.CdnUrl);
    }

    /// <summary>
    /// GETs each text still missing; a failed GET leaves its text empty for the caller's retry.
    /// </summary>
    public static void RequestConfig()
    {
        GfxLogicBrige brige = GfxLogicBrige.Instance;
        if (string.IsNullOrEmpty(brige.TxtServerList))
        {
            brige.TxtServerList = CdnHttp.Get("serverlist.txt");
        }
        if (string.IsNullOrEmpty(brige.TxtNoticeList))
        {
            brige.TxtNoticeList = CdnHttp.Get("notice.txt");
        }
        if (string.IsNullOrEmpty(brige.TxtMaintainInfo))
        {
            brige.TxtMaintainInfo = CdnHttp.Get("maintain.txt");
        }
        if (string.IsNullOrEmpty(brige.TxtSecServerList))
        {
            brige.TxtSecServerList = CdnHttp.Get("secserverlist.txt");
        }
    }
}
