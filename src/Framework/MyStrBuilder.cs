/*
 * A pool of up to eight StringBuilders, locked for use across threads. Recycle empties a builder
 * by setting its length to zero and keeps it only when there is room and it isn't already pooled.
 * Get hands out a pooled builder or a new one.
 */
using System.Collections.Generic;
using System.Text;

public static class MyStrBuilder
{
    private const int MaxPooled = 8;
    private static readonly Stack<StringBuilder> s_Pool = new Stack<StringBuilder>();

    public static StringBuilder Get()
    {
        lock (s_Pool)
        {
            if (s_Pool.Count > 0)
            {
                return s_Pool.Pop();
            }
        }
        return new StringBuilder();
    }

    public static void Recycle(StringBuilder sb)
    {
        if (sb == null)
        {
            return;
        }
        sb.Length = 0;
        lock (s_Pool)
        {
            if (s_Pool.Count < MaxPooled && !s_Pool.Contains(sb))
            {
                s_Pool.Push(sb);
            }
        }
    }
}
