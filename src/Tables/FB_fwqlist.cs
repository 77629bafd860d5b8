// The packaged fallback server list: same columns as the CDN one.
public class FB_fwqlist : Tab_fwqlist { }
