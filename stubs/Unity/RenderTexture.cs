// Stand-in for the Unity engine's RenderTexture: a render target of a size; nothing is drawn into it.
namespace UnityEngine
{
    public class RenderTexture : Texture
    {
        public RenderTexture(int width, int height, int depth, RenderTextureFormat format)
        {
            this.width = width;
            name = "RenderTexture " + width + "x" + height;
        }

        public void Release()
        {
        }
    }
}
