/// <summary>
/// Events the hot-fix code and the main program send each other through GfxLogicBrige.GfxEventManager.
/// </summary>
public enum GfxEventType
{
    GsExit,
    GsEnter,
    HotfixDataDownload,
    JoyStickDragFly,
    JoyStickDragMove,
    JoyStickDragStopNextSkill,
}
