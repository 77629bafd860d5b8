using UnityEngine;

/// <summary>
/// 带动作的展示模型 (选角、创角)
/// </summary>
public class ObjAnimModel : ComponentBase
{
    public AnimLogic AnimLogic = new AnimLogic();

    public override void Awake()
    {
        Transform root = transform.Find("Model");
        AnimLogic.Init(root != null ? root.gameObject : gameObject);
    }

    /// <summary>
    /// 停止预览动作带的音效
    /// </summary>
    public void StopPreSound(int soundId)
    {
        if (GameManager.gameManager != null && GameManager.gameManager.SoundManager != null)
        {
            GameManager.gameManager.SoundManager.StopSoundEffect(soundId);
        }
        if (AnimLogic.m_curAnimData != null && AnimLogic.m_curAnimData.SoundID == soundId)
        {
            AnimLogic.m_curAnimData.SoundID = 0;
        }
    }
}
