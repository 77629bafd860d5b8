/*
 * Queues function event types in arrival order and keeps duplicates. The contains check scans the
 * whole queue, and no method here dequeues.
 */
using System.Collections.Generic;
using Shark;

namespace GameFramework
{
    public class FuncEventManager
    {
        private Queue<EFuncEventType> m_CacheEventQueue = new Queue<EFuncEventType>();

        public bool IsContainsCurList(EFuncEventType type)
        {
            return m_CacheEventQueue.Contains(type);
        }

        public void AddCacheEventQueue(EFuncEventType type)
        {
            m_CacheEventQueue.Enqueue(type);
        }
    }
}
