/// <summary>
/// Hot-fix handlers for the main program's joystick; they keep the latest drag for the player logic.
/// </summary>
public static class GfxEventHandler
{
    public static GfxEventType LastDragType = GfxEventType.JoyStickDragStopNextSkill;
    public static object LastDrag;

    public static void RegistEvent()
    {
        GfxLogicBrige.GfxEventManager.Register(GfxEventType.JoyStickDragFly, args => OnJoyStickDragFly(First(args)));
        GfxLogicBrige.GfxEventManager.Register(GfxEventType.JoyStickDragMove, args => OnJoyStickDragMove(First(args)));
        GfxLogicBrige.GfxEventManager.Register(GfxEventType.JoyStickDragStopNextSkill, args => OnJoyStickDragStopNextSkill(First(args)));
    }

    public static void OnJoyStickDragFly(object arg)
    {
        LastDragType = GfxEventType.JoyStickDragFly;
        LastDrag = arg;
    }

    public static void OnJoyStickDragMove(object arg)
    {
        LastDragType = GfxEventType.JoyStickDragMove;
        LastDrag = arg;
    }

    public static void OnJoyStickDragStopNextSkill(object arg)
    {
        LastDragType = GfxEventType.JoyStickDragStopNextSkill;
        LastDrag = null;
    }

    private static object First(object[] args)
    {
        return args != null && args.Length > 0 ? args[0] : null;
    }
}
