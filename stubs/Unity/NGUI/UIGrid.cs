// Stand-in for NGUI's UIGrid: lays its active children out in a row of cells, ordered by name (same names keep their order).
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class UIGrid : MonoBehaviour
{
    public float cellWidth = 200f;

    public List<Transform> GetChildList()
    {
        return transform.m_Children.Where(t => t.gameObject.activeSelf).OrderBy(t => t.name, StringComparer.Ordinal).ToList();
    }

    public Transform GetChild(int index)
    {
        List<Transform> list = GetChildList();
        return index >= 0 && index < list.Count ? list[index] : null;
    }

    public void Reposition()
    {
        List<Transform> list = GetChildList();
        for (int i = 0; i < list.Count; i++)
        {
            list[i].localPosition = new Vector3(cellWidth * i, 0f, 0f);
            list[i].SetAsLastSibling();
        }
    }
}
