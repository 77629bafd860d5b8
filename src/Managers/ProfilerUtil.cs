using System.Collections.Generic;
using System.Diagnostics;

namespace Games.Engine
{
    /// <summary>
    /// Named timing samples around the frame loop's parts; nested samples are allowed.
    /// </summary>
    public static class ProfilerUtil
    {
        private static Stack<KeyValuePair<string, long>> m_Open = new Stack<KeyValuePair<string, long>>();
        private static Dictionary<string, long> m_TotalTicks = new Dictionary<string, long>();

        public static void BeginSample(string name)
        {
            m_Open.Push(new KeyValuePair<string, long>(name, Stopwatch.GetTimestamp()));
        }

        /// <summary>
        /// Closes the last open sample and adds its time to its name.
        /// </summary>
        public static void EndSample()
        {
            if (m_Open.Count == 0)
            {
                return;
            }
            KeyValuePair<string, long> sample = m_Open.Pop();
            long ticks = Stopwatch.GetTimestamp() - sample.Value;
            long total;
            m_TotalTicks.TryGetValue(sample.Key, out total);
            m_TotalTicks[sample.Key] = total + ticks;
        }

        /// <summary>
        /// Milliseconds spent in the named sample so far.
        /// </summary>
        public static double GetTotalMs(string name)
        {
            long total;
            if (m_TotalTicks.TryGetValue(name, out total))
            {
                return total * 1000.0 / Stopwatch.Frequency;
            }
            return 0;
        }
    }
}
