/*
 * Profiler sample begin and end hooks; neither has a body.
 */
namespace Games.Engine
{
    public static class ProfilerUtil
    {
        public static void BeginSample(string name)
        {
        }

        public static void EndSample()
        {
        }
    }
}
