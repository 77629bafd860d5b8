/*
 * Initialises its animation logic on the child named "Model", or on its own object when that child
 * is absent. StopPreSound zeroes the current animation's sound id only when it equals the given
 * id.
 */
using UnityEngine;

public class ObjAnimModel : ComponentBase
{
    public AnimLogic AnimLogic = new AnimLogic();

    public override void Awake()
    {
        Transform root = transform.Find("Model");
        AnimLogic.Init(root != null ? root.gameObject : gameObject);
    }

    public void StopPreSound(int soundId)
    {
        if (AnimLogic.m_curAnimData != null && AnimLogic.m_curAnimData.SoundID == soundId)
        {
            AnimLogic.m_curAnimData.SoundID = 0;
        }
    }
}
