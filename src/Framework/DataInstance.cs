using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A table of rows read from tab-separated text: one row a line, lines starting with '#' and blank
/// lines skipped, rows keyed by their GetId(). Providers derive from it (Tab_gonggaoProvider).
/// </summary>
public class DataInstance<T> where T : class, IDataUnit, new()
{
    private static DataInstance<T> s_Instance;
    private static readonly object s_InstLock = new object();

    private readonly Dictionary<int, T> m_Data = new Dictionary<int, T>();
    private readonly List<T> m_ListData = new List<T>();
    private readonly object m_Lock = new object();

    public static DataInstance<T> Instance
    {
        get
        {
            if (s_Instance == null)
            {
                lock (s_InstLock)
                {
                    if (s_Instance == null)
                    {
                        s_Instance = new DataInstance<T>();
                    }
                }
            }
            return s_Instance;
        }
    }

    /// <summary>
    /// Rows in text order (a later row with the same id takes the earlier one's place).
    /// </summary>
    public List<T> ListData
    {
        get { return m_ListData; }
    }

    public Dictionary<int, T> GetData()
    {
        return m_Data;
    }

    public T GetDataById(int id)
    {
        lock (m_Lock)
        {
            T row;
            if (m_Data.TryGetValue(id, out row))
            {
                return row;
            }
            return null;
        }
    }

    /// <summary>
    /// Replaces every row with the rows of the text. A row that fails to parse throws, and the rows
    /// held before stay as they were.
    /// </summary>
    public void Load(string text)
    {
        List<T> rows = new List<T>();
        if (!string.IsNullOrEmpty(text))
        {
            string[] lines = text.Split('\n');
            for (int i = 0; i < lines.Length; i++)
            {
                string line = lines[i].TrimEnd('\r');
                if (i == 0)
                {
                    line = line.TrimStart('\uFEFF');
                }
                if (line.Trim().Length == 0 || line.StartsWith("#"))
                {
                    continue;
                }
                T row = new T();
                row.Load(line);
                rows.Add(row);
            }
        }

        lock (m_Lock)
        {
            m_Data.Clear();
            m_ListData.Clear();
            for (int i = 0; i < rows.Count; i++)
            {
                int id = rows[i].GetId();
                T old;
                if (m_Data.TryGetValue(id, out old))
                {
                    m_ListData[m_ListData.IndexOf(old)] = rows[i];
                }
                else
                {
                    m_ListData.Add(rows[i]);
                }
                m_Data[id] = rows[i];
            }
        }
    }

    /// <summary>
    /// Loads Resources/Table/&lt;tableName&gt;.txt. Returns false when the file is missing.
    /// </summary>
    public bool LoadResource(string tableName)
    {
        TextAsset asset = Resources.Load<TextAsset>("Table/" + tableName);
        if (asset == null)
        {
            LogModule.ErrorLog("table not found: Table/" + tableName);
            return false;
        }
        Load(asset.text);
        return true;
    }
}
