/// <summary>
/// A single print type, game activation, numbered 1.
/// </summary>
public enum EOppoPrintType
{
    Type_GameActivate = 1,
}
