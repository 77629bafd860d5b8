/// <summary>
/// How often ComponentBase.CreateUpdateTimer runs the component's Update.
/// </summary>
public enum UpdateTimerType
{
    FRAME = 0,
}
