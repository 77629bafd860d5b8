// Stand-in for the Unity engine's Camera: no rendering; keeps its target texture, and Camera.main finds the active one tagged MainCamera.
namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public RenderTexture targetTexture;

        public static Camera main
        {
            get
            {
                foreach (GameObject root in EngineLoop.Roots)
                {
                    foreach (Camera c in root.GetComponentsInChildren<Camera>())
                    {
                        if (c.enabled && c.gameObject.activeInHierarchy && c.gameObject.tag == "MainCamera")
                        {
                            return c;
                        }
                    }
                }
                return null;
            }
        }
    }
}
