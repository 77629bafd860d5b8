/*
 * Load task that loads a Texture from Resources at Path and sets it on a UITexture. A missing
 * texture is logged and leaves the target unchanged.
 */
using UnityEngine;

public class TexutrueLoadTask : LoadTask
{
    private readonly UITexture m_Target;

    public TexutrueLoadTask(string path, UITexture target)
        : base(path, null, target != null ? target.gameObject : null)
    {
        m_Target = target;
    }

    public override void Execute()
    {
        Texture tex = Resources.Load<Texture>(Path);
        if (tex == null)
        {
            LogModule.ErrorLog("TexutrueLoadTask: no texture " + Path);
            return;
        }
        if (m_Target != null)
        {
            m_Target.mainTexture = tex;
        }
    }
}
