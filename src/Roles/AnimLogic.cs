using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 模型的动作播放：当前动作、动作带的音效。
/// The engine stand-in has no skinned animation, so the played action is kept as state.
/// </summary>
public class AnimLogic
{
    /// <summary>
    /// 被播放动作的节点 (模型的 Model 子节点)；没有时不播放
    /// </summary>
    public GameObject Animation;

    public AnimData m_curAnimData;

    private Dictionary<int, int> m_AnimSound = new Dictionary<int, int>();

    public void Init(GameObject animRoot)
    {
        Animation = animRoot;
        m_curAnimData = null;
    }

    /// <summary>
    /// 该动作播放时同时播放的音效
    /// </summary>
    public void SetAnimSound(int animId, int soundId)
    {
        if (soundId > 0)
        {
            m_AnimSound[animId] = soundId;
        }
        else
        {
            m_AnimSound.Remove(animId);
        }
    }

    /// <summary>
    /// Plays action animId (below 0 = none): the sound of the action before it stops, the new
    /// action's sound starts.
    /// </summary>
    public void Play(int animId)
    {
        if (animId < 0 || Animation == null)
        {
            return;
        }
        SoundManager sound = GameManager.gameManager != null ? GameManager.gameManager.SoundManager : null;
        if (m_curAnimData != null && m_curAnimData.SoundID > 0 && sound != null)
        {
            sound.StopSoundEffect(m_curAnimData.SoundID);
        }
        AnimData data = new AnimData();
        data.AnimID = animId;
        int soundId;
        data.SoundID = m_AnimSound.TryGetValue(animId, out soundId) ? soundId : 0;
        data.StartTime = Time.time;
        m_curAnimData = data;
        if (data.SoundID > 0 && sound != null)
        {
            sound.PlaySoundEffect(data.SoundID);
        }
    }
}
