using System;

/// <summary>
/// Where labels that show a string id get their text: the hot-fix code sets the lookup.
/// </summary>
public static class UILabelStrDicDataProvider
{
    public static Func<int, string> GetStrDictionFromHotFix;
}
