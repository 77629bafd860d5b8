// Stand-in for the Unity engine's small enums.
namespace UnityEngine
{
    public enum Space
    {
        World = 0,
        Self = 1,
    }

    /// <summary>
    /// Only four of Unity's many platforms are defined here.
    /// </summary>
    public enum RuntimePlatform
    {
        WindowsPlayer = 2,
        WindowsEditor = 7,
        IPhonePlayer = 8,
        Android = 11,
    }

    public enum ThreadPriority
    {
        BelowNormal = 1,
    }

    public enum RenderTextureFormat
    {
        ARGB32 = 0,
    }

    public enum IMECompositionMode
    {
        On = 1,
    }
}
