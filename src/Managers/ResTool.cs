using System.Collections.Generic;
using System.IO;

namespace u3dEngine
{
    /// <summary>
    /// Names of the resources the session loaded, written out when the application quits.
    /// </summary>
    public static class ResTool
    {
        private static HashSet<string> m_UsedRes = new HashSet<string>();

        public static string ResFile
        {
            get { return Path.Combine(System.AppContext.BaseDirectory, "usedres.txt"); }
        }

        public static void FlushResToFile()
        {
            if (m_UsedRes.Count == 0)
            {
                return;
            }
            List<string> lines = new List<string>(m_UsedRes);
            lines.Sort();
            File.WriteAllLines(ResFile, lines);
            m_UsedRes.Clear();
        }
    }
}
