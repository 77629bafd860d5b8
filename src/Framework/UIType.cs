/// <summary>
/// Integer ids for the login and window-background UIs in the registry.
/// </summary>
public static class UIType
{
    public const int LoginInterface = 31;
    public const int WindowBackground = 606;
}
