/*
 * Applies a quality level from PlayerPreferenceData at Init. High or above sets 60 fps and
 * QUALITY_HIGH, and anything below sets 30 fps and QUALITY_LOW.
 */
using UnityEngine;

public class GameSettingManager
{
    public const int MinQuality = (int)EGameQualitySetting.Low;
    public const int MaxQuality = (int)EGameQualitySetting.VeryHigh;

    public void Init()
    {
        UpdateQuality(PlayerPreferenceData.GameFrameQuality);
    }

    public void UpdateQuality(int quality)
    {
        // The comparison relies on the enum's numeric order, with High and above counting as high.
        bool bHigh = quality >= (int)EGameQualitySetting.High;
        Application.targetFrameRate = bHigh ? 60 : 30;
        Shader.EnableKeyword(bHigh ? "QUALITY_HIGH" : "QUALITY_LOW");
        // Disabling the opposite keyword keeps exactly one of the two active after each call.
        Shader.DisableKeyword(bHigh ? "QUALITY_LOW" : "QUALITY_HIGH");
    }
}
