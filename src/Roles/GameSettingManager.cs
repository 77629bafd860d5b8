using UnityEngine;

/// <summary>
/// 画面设置：当前画质等级 (1 低 .. 4 极高) 及其帧率和着色器开关
/// </summary>
public class GameSettingManager
{
    public const int MinQuality = 1;
    public const int MaxQuality = 4;

    private int m_CurQuality = -1;

    public int CurQuality
    {
        get { return m_CurQuality; }
    }

    /// <summary>
    /// 按玩家保存的画质设置初始化
    /// </summary>
    public void Init()
    {
        UpdateQuality(PlayerPreferenceData.GameFrameQuality);
    }

    /// <summary>
    /// Applies a quality level, clamped to 1..4: levels 3 and 4 run at 60 frames and turn the
    /// high-quality shader path on, 1 and 2 run at 30 frames without it.
    /// </summary>
    public void UpdateQuality(int quality)
    {
        int q = quality < MinQuality ? MinQuality : (quality > MaxQuality ? MaxQuality : quality);
        m_CurQuality = q;
        if (q >= 3)
        {
            Application.targetFrameRate = 60;
            Shader.EnableKeyword("QUALITY_HIGH");
            Shader.DisableKeyword("QUALITY_LOW");
        }
        else
        {
            Application.targetFrameRate = 30;
            Shader.EnableKeyword("QUALITY_LOW");
            Shader.DisableKeyword("QUALITY_HIGH");
        }
    }
}
