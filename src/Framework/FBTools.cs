/*
 * Builds a float list by calling getter for each index from 0 to length-1; zero or a negative
 * length gives an empty list.
 */
using System;
using System.Collections.Generic;

public static class FBTools
{
    public static List<float> GetListFloat(Func<int, float> getter, int length)
    {
        List<float> list = new List<float>(length > 0 ? length : 0);
        for (int i = 0; i < length; i++)
        {
            list.Add(getter(i));
        }
        return list;
    }
}
