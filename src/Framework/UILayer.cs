/// <summary>
/// Where a UI sits: one Screen at a time (showing one closes the other), Windows over it, Tips on top
/// (closed first by the back key).
/// </summary>
public enum UILayer
{
    Screen,
    Window,
    Tip,
}
