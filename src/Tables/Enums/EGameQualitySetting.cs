/// <summary>
/// Graphics quality levels kept in PlayerPreferenceData.GameFrameQuality (1 lowest .. 4 best, as
/// GameSettingManager.UpdateQuality takes them).
/// </summary>
public enum EGameQualitySetting
{
    Low = 1,
    Medium = 2,
    High = 3,
    VeryHigh = 4,
}
