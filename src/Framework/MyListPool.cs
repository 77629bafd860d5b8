/*
 * A pool of up to eight lists per element type, locked for use across threads. Recycle clears a
 * list and keeps it only when there is room and it isn't already pooled, so a list recycled twice
 * is not handed out twice.
 */
using System.Collections.Generic;

public static class MyListPool<T>
{
    private const int MaxPooled = 8;
    private static readonly Stack<List<T>> s_Pool = new Stack<List<T>>();

    public static List<T> Get()
    {
        lock (s_Pool)
        {
            if (s_Pool.Count > 0)
            {
                return s_Pool.Pop();
            }
        }
        // Made outside the lock when the pool is empty.
        return new List<T>();
    }

    public static void Recycle(List<T> list)
    {
        if (list == null)
        {
            return;
        }
        list.Clear();
        lock (s_Pool)
        {
            if (s_Pool.Count < MaxPooled && !s_Pool.Contains(list))
            {
                s_Pool.Push(list);
            }
        }
    }
}
