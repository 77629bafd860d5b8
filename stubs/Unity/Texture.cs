// Stand-in for the Unity engine's Texture: an image with a size (no pixels are kept).
namespace UnityEngine
{
    public class Texture : Object
    {
        public int width { get; set; }
    }
}
