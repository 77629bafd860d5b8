using System.IO;

namespace u3dEngine
{
    /// <summary>
    /// Log files written beside the game's data; removed when the game quits on desktop.
    /// </summary>
    public static class LogToFile
    {
        public static string LogDir
        {
            get { return Path.Combine(System.AppContext.BaseDirectory, "Log"); }
        }

        public static void DelAll()
        {
            string dir = LogDir;
            if (!Directory.Exists(dir))
            {
                return;
            }
            foreach (string file in Directory.GetFiles(dir, "*.log"))
            {
                File.Delete(file);
            }
        }
    }
}
