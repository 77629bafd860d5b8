// Stand-in for the Unity engine's Random: random numbers (setting `seed` fixes the sequence).
namespace UnityEngine
{
    public static class Random
    {
        private static System.Random s_Random;

        private static System.Random Source
        {
            get
            {
                if (s_Random == null)
                {
                    s_Random = LaunchSettings.Has("seed") ? new System.Random(LaunchSettings.GetInt("seed", 0)) : new System.Random();
                }
                return s_Random;
            }
        }

        // From minInclusive up to, not including, maxExclusive (min when they are equal).
        public static int Range(int minInclusive, int maxExclusive)
        {
            return maxExclusive <= minInclusive ? minInclusive : Source.Next(minInclusive, maxExclusive);
        }

        internal static void ResetSource()
        {
            s_Random = null;
        }
    }
}
