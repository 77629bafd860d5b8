// Stand-in for the Unity engine's RenderTexture: a render target; keeps its size and format, Release frees it.
namespace UnityEngine
{
    public class RenderTexture : Texture
    {
        private bool m_Created = true;

        public RenderTexture(int width, int height, int depth, RenderTextureFormat format)
        {
            this.width = width;
            this.height = height;
            this.depth = depth;
            this.format = format;
            name = "RenderTexture " + width + "x" + height;
        }

        public int depth { get; set; }
        public RenderTextureFormat format { get; set; }

        public bool IsCreated()
        {
            return m_Created;
        }

        public void Release()
        {
            m_Created = false;
        }

        internal override void DestroyNow()
        {
            m_Created = false;
            base.DestroyNow();
        }
    }
}
