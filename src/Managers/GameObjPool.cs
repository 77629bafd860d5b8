using System.Collections.Generic;
using UnityEngine;

namespace Games.Engine
{
    /// <summary>
    /// Pool of hidden objects kept for reuse; ticked by the late update.
    /// </summary>
    public class GameObjPool
    {
        private List<GameObject> m_Pooled = new List<GameObject>();

        public int Count
        {
            get { return m_Pooled.Count; }
        }

        /// <summary>
        /// Drops entries whose object was destroyed meanwhile.
        /// </summary>
        public void Update()
        {
            for (int i = m_Pooled.Count - 1; i >= 0; i--)
            {
                if (m_Pooled[i] == null)
                {
                    m_Pooled.RemoveAt(i);
                }
            }
        }
    }
}
