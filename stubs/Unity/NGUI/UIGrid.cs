// Stand-in for NGUI's UIGrid: lays its active children out in cells, ordered by name (same names keep their order).
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class UIGrid : MonoBehaviour
{
    public enum Arrangement
    {
        Horizontal,
        Vertical,
    }

    public Arrangement arrangement = Arrangement.Horizontal;
    public float cellWidth = 200f;
    public float cellHeight = 200f;
    // Cells a line before wrapping; 0 = one line.
    public int maxPerLine = 0;

    public List<Transform> GetChildList()
    {
        List<Transform> list = new List<Transform>();
        foreach (Transform t in transform)
        {
            if (t.gameObject.activeSelf)
            {
                list.Add(t);
            }
        }
        return list.OrderBy(t => t.name, StringComparer.Ordinal).ToList();
    }

    public Transform GetChild(int index)
    {
        List<Transform> list = GetChildList();
        return index >= 0 && index < list.Count ? list[index] : null;
    }

    // Places the children in grid order and moves them to that sibling order.
    public void Reposition()
    {
        List<Transform> list = GetChildList();
        for (int i = 0; i < list.Count; i++)
        {
            int line = maxPerLine > 0 ? i / maxPerLine : 0;
            int cell = maxPerLine > 0 ? i % maxPerLine : i;
            Vector3 pos = arrangement == Arrangement.Horizontal
                ? new Vector3(cellWidth * cell, -cellHeight * line, 0f)
                : new Vector3(cellWidth * line, -cellHeight * cell, 0f);
            list[i].localPosition = pos;
            list[i].SetAsLastSibling();
        }
    }
}
