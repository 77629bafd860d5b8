// Stand-in for NGUI's UITexture: a widget showing a texture; the tree listing shows the texture's name.
using UnityEngine;

public class UITexture : UIWidget
{
    public Texture mainTexture;

    internal override string DumpInfo()
    {
        return mainTexture == null ? null : "texture=" + mainTexture.name;
    }
}
