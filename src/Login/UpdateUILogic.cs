/// <summary>
/// Checks whether a CDN URL is set and fetches the four login config texts from it. Any text that
/// is already held is skipped.
/// </summary>
public static class UpdateUILogic
{
    public static bool CanVisitCDN()
    {
        return !string.IsNullOrEmpty(GfxLogicBrige.Instance.CdnUrl);
    }

    // A text a GET failed to fetch stays empty, for the caller's retry.
    public static void RequestConfig()
    {
        GfxLogicBrige brige = GfxLogicBrige.Instance;
        brige.TxtServerList = GetIfMissing(brige.TxtServerList, "serverlist.txt");
        brige.TxtNoticeList = GetIfMissing(brige.TxtNoticeList, "notice.txt");
        brige.TxtMaintainInfo = GetIfMissing(brige.TxtMaintainInfo, "maintain.txt");
        brige.TxtSecServerList = GetIfMissing(brige.TxtSecServerList, "secserverlist.txt");
    }

    private static string GetIfMissing(string text, string path)
    {
        // Example: if TxtNoticeList is null or empty, CdnHttp.Get("notice.txt") is called. A
        // non-empty value is returned unchanged, with no request.
        return string.IsNullOrEmpty(text) ? CdnHttp.Get(path) : text;
    }
}
