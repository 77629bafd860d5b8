// Stand-in for the Unity engine's Shader: global keywords and values; nothing is drawn, so nothing keeps them.
namespace UnityEngine
{
    public class Shader : Object
    {
        public static void EnableKeyword(string keyword)
        {
        }

        public static void DisableKeyword(string keyword)
        {
        }

        public static void SetGlobalColor(string name, Color value)
        {
        }

        public static void SetGlobalFloat(string name, float value)
        {
        }
    }
}
