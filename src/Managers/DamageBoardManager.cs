using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Floating damage numbers, kept per object id while they show.
/// </summary>
public static class DamageBoardManager
{
    private static Dictionary<int, GameObject> m_DamageBoards = new Dictionary<int, GameObject>();
    private static bool m_bPreloaded = false;

    public static int BoardCount
    {
        get { return m_DamageBoards.Count; }
    }

    public static bool IsPreloaded
    {
        get { return m_bPreloaded; }
    }

    /// <summary>
    /// Boards still showing are removed with their objects.
    /// </summary>
    public static void ClearDamageDictionary()
    {
        foreach (KeyValuePair<int, GameObject> pair in m_DamageBoards)
        {
            if (pair.Value != null)
            {
                Object.Destroy(pair.Value);
            }
        }
        m_DamageBoards.Clear();
    }

    /// <summary>
    /// Marks the boards ready for the scene that just loaded.
    /// </summary>
    public static void PreloadDamageBoard()
    {
        m_bPreloaded = true;
    }
}
