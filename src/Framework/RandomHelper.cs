/*
 * One shared, lazily created random source whose Range call is locked.
 */
using System;

public class RandomHelper
{
    private static RandomHelper s_Instance;

    private readonly Random m_Random = new Random();

    public static RandomHelper Instance
    {
        get
        {
            if (s_Instance == null)
            {
                s_Instance = new RandomHelper();
            }
            return s_Instance;
        }
    }

    /// <summary>
    /// Half-open: Range(0, 5) gives 0 to 4; an empty or reversed range such as Range(3, 3) returns
    /// min.
    /// </summary>
    public int Range(int min, int max)
    {
        if (max <= min)
        {
            return min;
        }
        lock (m_Random)
        {
            return m_Random.Next(min, max);
        }
    }
}
