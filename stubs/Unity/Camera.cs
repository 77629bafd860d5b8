// Stand-in for the Unity engine's Camera: no rendering; keeps its target texture, and Camera.main finds the active one tagged MainCamera.
using System.Linq;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public RenderTexture targetTexture;

        public static Camera main
        {
            get
            {
                return EngineLoop.Roots.SelectMany(r => r.GetComponentsInChildren<Camera>())
                    .FirstOrDefault(c => c.enabled && c.gameObject.activeInHierarchy && c.tag == "MainCamera");
            }
        }
    }
}
