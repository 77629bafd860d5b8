/*
 * Holds a list of selected IDs that starts empty; the setter swaps in the given list reference
 * without copying it.
 */
using UnityEngine;
using System.Collections.Generic;
using Shark;

public class MaiDianStarSoul
{
    private List<int> m_SelectId;
    /// <summary>
    /// 选择ID
    /// </summary>
    public List<int> SelectId
    {
        get { return m_SelectId; }
        set { m_SelectId = value; }
    }

    public MaiDianStarSoul()
    {
        this.m_SelectId = new List<int>();
    }
}
