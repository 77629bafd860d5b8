/*
 * Exposes one shared instance whose IsConnected reads NetworkSystem.Instance's connection flag. It
 * keeps no state of its own.
 */
namespace Shark
{
    public class NetWorkHelper
    {
        private static readonly NetWorkHelper s_Instance = new NetWorkHelper();

        public static NetWorkHelper Instance
        {
            get { return s_Instance; }
        }

        public bool IsConnected
        {
            get { return NetworkSystem.Instance.IsConnected; }
        }
    }
}
