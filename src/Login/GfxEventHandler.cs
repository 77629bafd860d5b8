// The hot-fix joystick handlers; nothing moves a player in this build.
public static class GfxEventHandler
{
    public static void RegistEvent()
    {
    }

    public static void OnJoyStickDragFly(object arg)
    {
    }

    public static void OnJoyStickDragMove(object arg)
    {
    }

    public static void OnJoyStickDragStopNextSkill(object arg)
    {
    }
}
