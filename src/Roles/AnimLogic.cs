/*
 * Records the chosen action for a root object and plays the sound mapped to it. SetAnimSound
 * maintains the action-to-sound table. Play replaces m_curAnimData with a fresh record and looks
 * its sound up in that table.
 */
using System.Collections.Generic;
using UnityEngine;

// The engine stand-in has no skinned animation, so the played action is kept as state.
public class AnimLogic
{
    public GameObject Animation;

    public AnimData m_curAnimData;

    private Dictionary<int, int> m_AnimSound = new Dictionary<int, int>();

    public void Init(GameObject animRoot)
    {
        Animation = animRoot;
        m_curAnimData = null;
    }

    public void SetAnimSound(int animId, int soundId)
    {
        // A sound id of zero or less removes the mapping, so the action then plays silently.
        if (soundId > 0)
        {
            m_AnimSound[animId] = soundId;
        }
        else
        {
            m_AnimSound.Remove(animId);
        }
    }

    public void Play(int animId)
    {
        // Negative ids or a missing root leave the previous m_curAnimData unchanged.
        if (animId < 0 || Animation == null)
        {
            return;
        }
        m_curAnimData = new AnimData();
        // TryGetValue writes 0 into SoundID when the id is missing, so no sound plays.
        m_AnimSound.TryGetValue(animId, out m_curAnimData.SoundID);
        if (m_curAnimData.SoundID > 0 && GameManager.gameManager != null && GameManager.gameManager.SoundManager != null)
        {
            GameManager.gameManager.SoundManager.PlaySoundEffect(m_curAnimData.SoundID);
        }
    }
}
