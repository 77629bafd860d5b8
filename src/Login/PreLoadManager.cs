/*
 * Warm-up loads: PreLoadUILoading loads the connecting UI resource and drops the result.
 */
using UnityEngine;

public class PreLoadManager
{
    public void PreLoadUILoading()
    {
        Resources.Load("UI/ConnectingUI");
    }

    public void PreloadEffectForAnim(int animId, int count)
    {
    }
}
