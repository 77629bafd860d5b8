/// <summary>
/// Debug-logs a message prefixed by its type, as "[TickTok] text".
/// </summary>
public static class OutLog
{
    public enum LogType
    {
        TickTok,
    }

    public static void Log(LogType type, string msg)
    {
        LogModule.DebugLog(string.Format("[{0}] {1}", type, msg));
    }
}
