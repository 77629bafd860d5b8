/*
 * Issues blocking or async GET requests for paths under the CDN base URL, returning the body text
 * or null.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;

public static class CdnHttp
{
    /// <summary>
    /// One shared client; a request that takes longer than 5 seconds throws, which Get turns into
    /// null.
    /// </summary>
    private static readonly HttpClient s_Client = new HttpClient() { Timeout = TimeSpan.FromSeconds(5) };

    public static string BaseUrl
    {
        get
        {
            string url = GfxLogicBrige.Instance.CdnUrl;
            if (!string.IsNullOrEmpty(url) && !url.EndsWith("/"))
            {
                // Adds the missing slash, so base "cdn" and path "roles" join as "cdn/roles".
                url += "/";
            }
            return url;
        }
    }

    public static string Get(string path)
    {
        try
        {
            return GetAsync(path).GetAwaiter().GetResult();
        }
        catch (Exception e)
        {
            LogModule.ErrorLog(string.Format("CDN GET {0}{1} failed: {2}", BaseUrl, path, e.Message));
            return null;
        }
    }

    public static async Task<string> GetAsync(string path)
    {
        string baseUrl = BaseUrl;
        if (string.IsNullOrEmpty(baseUrl))
        {
            return null;
        }
        using (HttpResponseMessage rsp = await s_Client.GetAsync(baseUrl + path).ConfigureAwait(false))
        {
            // Non-success status codes throw here, so Get returns null for them too.
            rsp.EnsureSuccessStatusCode();
            return await rsp.Content.ReadAsStringAsync().ConfigureAwait(false);
        }
    }
}
