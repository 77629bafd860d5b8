// Stand-in for the Unity engine's WaitForEndOfFrame: the coroutine goes on in the next frame.
namespace UnityEngine
{
    public sealed class WaitForEndOfFrame : YieldInstruction
    {
    }
}
