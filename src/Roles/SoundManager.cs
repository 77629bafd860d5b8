using UnityEngine;

// The engine stand-in has no audio output, so a played sound is only logged.
public class SoundManager
{
    private float m_SoundVolume = 1f;

    public void Awake()
    {
        m_SoundVolume = Mathf.Clamp(PlayerPrefs.GetInt("SoundVolume", 100), 0, 100) / 100f;
    }

    public float GetSoundVolume()
    {
        return m_SoundVolume;
    }

    public void PlaySoundEffect(int soundId)
    {
        if (soundId > 0 && m_SoundVolume > 0f)
        {
            LogModule.DebugLog("PlaySound " + soundId);
        }
    }

    public void FixedUpdate()
    {
    }
}
