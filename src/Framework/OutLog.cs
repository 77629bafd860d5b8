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
