// Stand-in for the Unity engine's Random: random numbers (setting `seed` fixes the sequence).
namespace UnityEngine
{
    public static class Random
    {
        private static System.Random s_Random;

        public static int Range(int minInclusive, int maxExclusive)
        {
            if (s_Random == null)
            {
                s_Random = LaunchSettings.Has("seed") ? new System.Random(LaunchSettings.GetInt("seed", 0)) : new System.Random();
            }
            return maxExclusive <= minInclusive ? minInclusive : s_Random.Next(minInclusive, maxExclusive);
        }

        internal static void ResetSource()
        {
            s_Random = null;
        }
    }
}
