// The packaged fallback notices: same columns as the CDN ones.
public class FB_gonggao : Tab_gonggao { }
