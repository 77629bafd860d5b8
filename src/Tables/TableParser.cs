using System;
using System.Globalization;

/// <summary>
/// Reads the cells of one tab-separated table row. A list cell holds its items separated by ';'
/// ("101;102;0"); an empty list cell is an empty list. Numbers use the invariant culture.
/// </summary>
public static class TableParser
{
    public const char ColumnSeparator = '\t';
    public const char ListSeparator = ';';

    /// <summary>
    /// Splits a row into its cells; a row with fewer than nColumns cells is an error that names
    /// the row.
    /// </summary>
    public static string[] Split(string dataRow, int nColumns)
    {
        string[] cells = dataRow.TrimEnd('\r', '\n').Split(ColumnSeparator);
        if (cells.Length < nColumns)
        {
            throw new FormatException(string.Format("row has {0} columns, {1} expected: {2}", cells.Length, nColumns, dataRow));
        }
        return cells;
    }

    public static int Int(string cell)
    {
        return int.Parse(cell.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture);
    }

    public static long Long(string cell)
    {
        return long.Parse(cell.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture);
    }

    public static float Float(string cell)
    {
        return float.Parse(cell.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// "1" and any casing of "true" are true; anything else, empty included, is false.
    /// </summary>
    public static bool Bool(string cell)
    {
        string s = cell.Trim();
        return s == "1" || s.Equals("true", StringComparison.OrdinalIgnoreCase);
    }

    public static int[] IntList(string cell)
    {
        string[] items = ListItems(cell);
        int[] result = new int[items.Length];
        for (int i = 0; i < items.Length; i++)
        {
            result[i] = Int(items[i]);
        }
        return result;
    }

    public static float[] FloatList(string cell)
    {
        string[] items = ListItems(cell);
        float[] result = new float[items.Length];
        for (int i = 0; i < items.Length; i++)
        {
            result[i] = Float(items[i]);
        }
        return result;
    }

    private static string[] ListItems(string cell)
    {
        string s = cell.Trim();
        if (s.Length == 0)
        {
            return new string[0];
        }
        return s.Split(ListSeparator);
    }
}
