/// <summary>
/// Four quality levels, from Low = 1 up to VeryHigh = 4.
/// </summary>
public enum EGameQualitySetting
{
    Low = 1,
    Medium = 2,
    High = 3,
    VeryHigh = 4,
}
