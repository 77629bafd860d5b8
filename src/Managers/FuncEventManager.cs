using System.Collections.Generic;
using Shark;

namespace GameFramework
{
    /// <summary>
    /// Queue of function events (client update, feature opened, ...) waiting to be shown to the
    /// player, one at a time.
    /// </summary>
    public class FuncEventManager
    {
        private Queue<EFuncEventType> m_CacheEventQueue = new Queue<EFuncEventType>();

        /// <summary>
        /// Whether the event is already waiting in the queue.
        /// </summary>
        public bool IsContainsCurList(EFuncEventType type)
        {
            return m_CacheEventQueue.Contains(type);
        }

        public void AddCacheEventQueue(EFuncEventType type)
        {
            m_CacheEventQueue.Enqueue(type);
        }

        public int CacheEventCount
        {
            get { return m_CacheEventQueue.Count; }
        }
    }
}
