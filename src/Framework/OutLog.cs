/// <summary>
/// Tagged log lines (start-up timing and the like).
/// </summary>
public static class OutLog
{
    public enum LogType
    {
        TickTok,
    }

    public static void Log(LogType type, string msg)
    {
        UnityEngine.Debug.Log(string.Format("[{0}] {1}", type, msg));
    }
}
