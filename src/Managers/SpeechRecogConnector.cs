// Stand-in for the speech recognition SDK connector: there is no SDK, so init does nothing.
public static class SpeechRecogConnector
{
    public static void initSDK(bool bDebug)
    {
    }
}
