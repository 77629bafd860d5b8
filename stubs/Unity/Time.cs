// Stand-in for the Unity engine's Time: game time advanced by the player loop, one step a frame.
namespace UnityEngine
{
    public static class Time
    {
        public static float time { get; private set; }
        public static float deltaTime { get; private set; }
        public static int frameCount { get; private set; }

        internal static void Advance(float dt)
        {
            deltaTime = dt;
            time += dt;
            frameCount++;
        }

        internal static void ResetClock()
        {
            time = 0f;
            deltaTime = 0f;
            frameCount = 0;
        }
    }
}
