// Stand-in for the speech recognition SDK connector: there is no SDK, so init only records
// that it was asked for (the debug flag has no use here).
public static class SpeechRecogConnector
{
    private static bool m_bInited = false;

    public static bool IsInited
    {
        get { return m_bInited; }
    }

    public static void initSDK(bool bDebug)
    {
        m_bInited = true;
    }
}
