using UnityEngine;

public class GameSettingManager
{
    public const int MinQuality = 1;
    public const int MaxQuality = 4;

    public void Init()
    {
        UpdateQuality(PlayerPreferenceData.GameFrameQuality);
    }

    public void UpdateQuality(int quality)
    {
        bool bHigh = quality >= 3;
        Application.targetFrameRate = bHigh ? 60 : 30;
        Shader.EnableKeyword(bHigh ? "QUALITY_HIGH" : "QUALITY_LOW");
        Shader.DisableKeyword(bHigh ? "QUALITY_LOW" : "QUALITY_HIGH");
    }
}
