// Stand-in for the Unity engine's KeyCode: keyboard keys (values as in the engine).
namespace UnityEngine
{
    public enum KeyCode
    {
        None = 0,
        Backspace = 8,
        Tab = 9,
        Return = 13,
        Escape = 27,
        Space = 32,
        Equals = 61,
    }
}
