using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 声音管理：音效音量 (玩家设置) 和正在播放的音效。
/// The engine stand-in has no audio output, so a played sound is kept as state (and logged).
/// </summary>
public class SoundManager
{
    /// <summary>保存音效音量 (0-100) 的设置项</summary>
    public const string SoundVolumeKey = "SoundVolume";
    /// <summary>一个音效在没有被停止时保持播放的秒数</summary>
    public const float SoundEffectLife = 3f;

    private float m_SoundVolume = 1f;
    private Dictionary<int, float> m_PlayingEffects = new Dictionary<int, float>();
    private List<int> m_Expired = new List<int>();

    /// <summary>
    /// 读取玩家保存的音效音量 (默认 100)
    /// </summary>
    public void Awake()
    {
        m_PlayingEffects.Clear();
        int volume = PlayerPrefs.GetInt(SoundVolumeKey, 100);
        m_SoundVolume = (volume < 0 ? 0 : (volume > 100 ? 100 : volume)) / 100f;
    }

    /// <summary>
    /// 0..1
    /// </summary>
    public float GetSoundVolume()
    {
        return m_SoundVolume;
    }

    /// <summary>
    /// Muted (volume 0) sounds and ids of 0 or less are not played.
    /// </summary>
    public void PlaySoundEffect(int soundId)
    {
        if (soundId <= 0 || m_SoundVolume <= 0f)
        {
            return;
        }
        m_PlayingEffects[soundId] = Time.time + SoundEffectLife;
        LogModule.DebugLog("PlaySound " + soundId);
    }

    public void StopSoundEffect(int soundId)
    {
        m_PlayingEffects.Remove(soundId);
    }

    /// <summary>
    /// 每帧：移除已经播完的音效
    /// </summary>
    public void FixedUpdate()
    {
        if (m_PlayingEffects.Count == 0)
        {
            return;
        }
        m_Expired.Clear();
        foreach (KeyValuePair<int, float> pair in m_PlayingEffects)
        {
            if (pair.Value <= Time.time)
            {
                m_Expired.Add(pair.Key);
            }
        }
        for (int i = 0; i < m_Expired.Count; i++)
        {
            m_PlayingEffects.Remove(m_Expired[i]);
        }
    }
}
