/*
 * Turns one text table row into typed values. Split checks the column count, and the scalar and
 * list parsers read single cells with the invariant culture, so the system locale's separators
 * never change a result.
 */
using System;
using System.Globalization;

// Cells of one tab-separated row; a list cell holds ';'-separated items ("101;102;0"), empty = empty list.
public static class TableParser
{
    public static string[] Split(string dataRow, int nColumns)
    {
        // Only trailing CR and LF are stripped, so a row ending in "\r\n" leaves no '\r' in its
        // last cell; the cells themselves are not trimmed here.
        string[] cells = dataRow.TrimEnd('\r', '\n').Split('\t');
        // Only too few columns fail; a longer row passes with all its cells.
        if (cells.Length < nColumns)
        {
            throw new FormatException(string.Format("row has {0} columns, {1} expected: {2}", cells.Length, nColumns, dataRow));
        }
        return cells;
    }

    public static int Int(string cell)
    {
        // A blank or non-numeric cell throws FormatException, and an out-of-range value throws
        // OverflowException.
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

    public static bool Bool(string cell)
    {
        string s = cell.Trim();
        // Only "1" or "true" in any letter case is true; "0", "yes" and an empty cell are all
        // false.
        return s == "1" || s.Equals("true", StringComparison.OrdinalIgnoreCase);
    }

    public static int[] IntList(string cell)
    {
        return Array.ConvertAll(ListItems(cell), Int);
    }

    public static float[] FloatList(string cell)
    {
        return Array.ConvertAll(ListItems(cell), Float);
    }

    private static string[] ListItems(string cell)
    {
        string s = cell.Trim();
        // Each item is trimmed by Int or Float. Example: "101; 102;0" gives {101, 102, 0}, and
        // "1;;2" throws on its empty item.
        return s.Length == 0 ? new string[0] : s.Split(';');
    }
}
