/*
 * Adds up gem levels and skips zero or negative entries; an empty list gives 0. Example: {3, 0,
 * -1, 2} gives 5.
 */
using System.Collections.Generic;

public class InlayData
{
    public List<int> GemLevels = new List<int>();

    public int GetGongZhenAllLevel()
    {
        int nSum = 0;
        foreach (int level in GemLevels)
        {
            if (level > 0)
            {
                nSum += level;
            }
        }
        return nSum;
    }
}
