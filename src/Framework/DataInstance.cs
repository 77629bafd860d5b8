using System.Collections.Generic;
using UnityEngine;

// Rows of a tab-separated text keyed by GetId(): '#' and blank lines are skipped, a later row with the
// same id takes the earlier one's place, and a row that fails to parse leaves the old rows as they were.
public class DataInstance<T> where T : class, IDataUnit, new()
{
    private static readonly DataInstance<T> s_Instance = new DataInstance<T>();

    private readonly Dictionary<int, T> m_Data = new Dictionary<int, T>();
    private readonly List<T> m_ListData = new List<T>();
    private readonly object m_Lock = new object();

    public static DataInstance<T> Instance
    {
        get { return s_Instance; }
    }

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
            if (!m_Data.TryGetValue(id, out row))
            {
                // Rows added straight to ListData (the server-list fallback) are found there.
                row = m_ListData.Find(r => r.GetId() == id);
            }
            return row;
        }
    }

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
