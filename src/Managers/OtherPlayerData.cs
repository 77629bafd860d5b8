using System.Collections.Generic;

namespace Games.Item
{
    /// <summary>
    /// Data of other players that this client looked at, by player guid.
    /// </summary>
    public class OtherPlayerData
    {
        private Dictionary<long, string> m_Names = new Dictionary<long, string>();

        public void CleanUp()
        {
            m_Names.Clear();
        }
    }
}
