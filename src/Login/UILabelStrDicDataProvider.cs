/*
 * Holds a public delegate that maps an int key to a string; it is null until assigned.
 */
using System;

public static class UILabelStrDicDataProvider
{
    public static Func<int, string> GetStrDictionFromHotFix;
}
