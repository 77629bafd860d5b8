// Stand-in for the Unity engine's KeyCode: keyboard keys (values as in the engine).
namespace UnityEngine
{
    public enum KeyCode
    {
        Escape = 27,
        Equals = 61,
    }
}
