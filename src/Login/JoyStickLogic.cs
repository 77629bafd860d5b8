/*
 * Static slots for the joystick drag handlers; each stays null until something assigns it.
 */
using System;

public static class JoyStickLogic
{
    public static Action<object> _DragInSky;
    public static Action<object> _DragOnLand;
    public static Action<object> _DragStopNextSkill;
}
