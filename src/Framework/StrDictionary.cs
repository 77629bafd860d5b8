/*
 * Fetches client text by id from the string table and fills optional format arguments. It never
 * throws. A missing id yields a placeholder and is logged only once until ResetMissingReport
 * clears the record. Text that does not fit the arguments is returned unformatted.
 */
using System;
using System.Collections.Generic;

public static class StrDictionary
{
    private static readonly HashSet<int> s_ReportedMissing = new HashSet<int>();

    public static string GetClientDictionaryString(int id, params object[] args)
    {
        var row = FB_StrDictionaryProvider.Instance.GetDataById(id);
        if (row == null || row.StrDictionary == null)
        {
            lock (s_ReportedMissing)
            {
                if (s_ReportedMissing.Add(id))
                {
                    LogModule.ErrorLog("StrDictionary id not found: " + id);
                }
            }
            // Missing id 10 returns "10 not found".
            return string.Format("{0} not found", id);
        }
        // Table cells cannot hold line breaks, so they are written as \n.
        string text = row.StrDictionary.Replace("\\n", "\n");
        if (args == null || args.Length == 0)
        {
            return text;
        }
        try
        {
            // E.g. text "Lv {0}" with argument 5 gives "Lv 5".
            return string.Format(text, args);
        }
        catch (FormatException)
        {
            LogModule.ErrorLog("StrDictionary " + id + " does not fit " + args.Length + " argument(s): " + text);
            return text;
        }
    }

    public static void ResetMissingReport()
    {
        lock (s_ReportedMissing)
        {
            s_ReportedMissing.Clear();
        }
    }
}
