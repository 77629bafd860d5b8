/// <summary>
/// Sends error and debug messages to the engine's log.
/// </summary>
public static class LogModule
{
    public static void ErrorLog(string msg)
    {
        UnityEngine.Debug.LogError(msg);
    }

    public static void DebugLog(string msg)
    {
        UnityEngine.Debug.Log(msg);
    }
}
