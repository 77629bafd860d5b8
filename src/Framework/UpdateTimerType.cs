/// <summary>
/// Update timer kinds; FRAME, value zero, is the only one.
/// </summary>
public enum UpdateTimerType
{
    FRAME = 0,
}
