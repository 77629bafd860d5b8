// Stand-in for NGUI's NGUITools, with the project's pooling calls: rows are hidden under a pool root and taken back from it.
using System.Linq;
using UnityEngine;

public static class NGUITools
{
    // A row for parent: a hidden one taken back from poolRoot, else a copy of template; it comes back active.
    public static GameObject GetChild(GameObject parent, GameObject poolRoot, GameObject template)
    {
        Transform pooled = poolRoot == null ? null : poolRoot.transform.m_Children.FirstOrDefault(t => !t.gameObject.activeSelf);
        GameObject go;
        if (pooled == null)
        {
            go = Object.Instantiate(template, parent.transform);
            go.name = template.name;
        }
        else
        {
            go = pooled.gameObject;
            go.transform.SetParent(parent.transform, false);
        }
        go.SetActive(true);
        return go;
    }

    public static void HideChildren(UIGrid grid, GameObject poolRoot)
    {
        foreach (Transform t in grid.transform)
        {
            t.gameObject.SetActive(false);
            t.SetParent(poolRoot.transform, false);
        }
    }

    // undo: the editor's undo record (none at run time).
    public static GameObject AddChild(GameObject parent, GameObject prefab, bool undo)
    {
        GameObject go = Object.Instantiate(prefab, parent.transform);
        go.name = prefab.name;
        go.transform.localPosition = Vector3.zero;
        go.transform.localRotation = Quaternion.identity;
        go.transform.localScale = Vector3.one;
        go.SetActive(true);
        return go;
    }
}
