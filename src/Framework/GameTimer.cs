/*
 * Data for one timer: its id, schedule, repeat count and run count, flags, and callback with its
 * parameter.
 */
using System;

public class GameTimer
{
    public int Id;
    public float NextTime;
    public float Interval;
    public int Repeat;
    public int Count;
    public bool IsFrame;
    public bool Removed;
    public Action<object> Callback;
    public object Param;
}
