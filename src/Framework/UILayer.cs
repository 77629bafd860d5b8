// One Screen at a time (showing one closes the other), Windows over it, Tips on top (closed first by
// the back key; they never become the current UI).
public enum UILayer
{
    Screen,
    Window,
    Tip,
}
