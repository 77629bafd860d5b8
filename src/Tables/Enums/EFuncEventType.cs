namespace Shark
{
    /// <summary>
    /// Function events queued for the player (FuncEventManager).
    /// </summary>
    public enum EFuncEventType
    {
        EFuncEventType_ClientUpdate = 1,
    }
}
