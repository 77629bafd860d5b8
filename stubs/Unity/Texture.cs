// Stand-in for the Unity engine's Texture: an image with a size (no pixels are kept).
namespace UnityEngine
{
    public class Texture : Object
    {
        public virtual int width { get; set; }
        public virtual int height { get; set; }
    }
}
