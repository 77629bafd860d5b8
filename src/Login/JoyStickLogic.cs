using System;

/// <summary>
/// The main program's joystick hands its drags to the hot-fix handlers set here.
/// </summary>
public static class JoyStickLogic
{
    public static Action<object> _DragInSky;
    public static Action<object> _DragOnLand;
    public static Action<object> _DragStopNextSkill;
}
