/*
 * Mission flags and counters kept in two dictionaries keyed by int id. Lookups take enum ids and
 * cast them to int. Setters take raw ints and overwrite earlier values. An id that was never set
 * reads as false or 0, and Clear empties both dictionaries.
 */
using System.Collections.Generic;

namespace Shark
{
    public class Missions
    {
        private readonly Dictionary<int, bool> m_Flags = new Dictionary<int, bool>();
        private readonly Dictionary<int, int> m_Data = new Dictionary<int, int>();

        public bool GetMissionFlagById(EMissionFlagId id)
        {
            bool value;
            return m_Flags.TryGetValue((int)id, out value) && value;
        }

        public int GetMissionDataById(EMissionDataId id)
        {
            int value;
            return m_Data.TryGetValue((int)id, out value) ? value : 0;
        }

        public void SetMissionFlag(int id, bool value)
        {
            m_Flags[id] = value;
        }

        public void SetMissionData(int id, int value)
        {
            m_Data[id] = value;
        }

        public void Clear()
        {
            m_Flags.Clear();
            m_Data.Clear();
        }
    }
}
