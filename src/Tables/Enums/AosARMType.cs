/// <summary>
/// CPU architecture reported at login (LoginUI writes the same values as literals).
/// </summary>
public enum AosARMType
{
    ARM32 = 1,
    ARM64 = 2,
}
