// Stand-in for the Unity engine's UnityEngine.Rendering namespace (GameManager imports it); holds its shadow-mode enum.
namespace UnityEngine.Rendering
{
    public enum ShadowCastingMode
    {
        Off = 0,
        On = 1,
    }
}
