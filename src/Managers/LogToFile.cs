/*
 * Deletes every .log file directly inside the Log folder under the app base directory. Subfolders
 * and other files are left alone, and a missing folder is skipped.
 */
using System.IO;

namespace u3dEngine
{
    public static class LogToFile
    {
        public static void DelAll()
        {
            string dir = Path.Combine(System.AppContext.BaseDirectory, "Log");
            if (Directory.Exists(dir))
            {
                foreach (string file in Directory.GetFiles(dir, "*.log"))
                {
                    File.Delete(file);
                }
            }
        }
    }
}
