// Stand-in for the Unity engine's SystemInfo: facts about this machine (settings device_id, device_model, memory override them).
using System;
using System.Security.Cryptography;
using System.Text;

namespace UnityEngine
{
    public static class SystemInfo
    {
        // Stable per machine and user, as the engine's is per device.
        public static string deviceUniqueIdentifier
        {
            get
            {
                string id = LaunchSettings.Get("device_id");
                byte[] hash = SHA1.HashData(Encoding.UTF8.GetBytes(Environment.MachineName + "/" + Environment.UserName));
                return id.Length > 0 ? id : Convert.ToHexString(hash).ToLowerInvariant();
            }
        }

        public static string deviceModel
        {
            get { return LaunchSettings.Get("device_model", Environment.OSVersion.VersionString); }
        }

        public static string deviceName
        {
            get { return Environment.MachineName; }
        }

        // Memory in MB.
        public static int systemMemorySize
        {
            get { return LaunchSettings.GetInt("memory", (int)(GC.GetGCMemoryInfo().TotalAvailableMemoryBytes / (1024 * 1024))); }
        }
    }
}
