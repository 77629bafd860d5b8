using System;
using UnityEngine;

/// <summary>
/// A resource load the AssetBundleManager runs: the path to load, where to put the result, and who
/// to tell.
/// </summary>
public abstract class LoadTask
{
    public string Path;
    public GameObject Parent;
    public Action<GameObject, object, object, object> OnLoaded;

    protected LoadTask(string path, Action<GameObject, object, object, object> onLoaded, GameObject parent)
    {
        Path = path;
        OnLoaded = onLoaded;
        Parent = parent;
    }

    public abstract void Execute();

    /// <summary>
    /// Loads the view at Path and puts a copy under Parent; null (logged) when there is none.
    /// </summary>
    protected GameObject InstantiateFromResources()
    {
        GameObject template = Resources.Load(Path) as GameObject;
        if (template == null)
        {
            Debug.LogError("LoadTask: no resource " + Path);
            return null;
        }
        GameObject go = UnityEngine.Object.Instantiate(template) as GameObject;
        go.name = template.name;
        if (Parent != null)
        {
            go.transform.SetParent(Parent.transform, false);
        }
        return go;
    }

    protected void Finish(GameObject go)
    {
        if (OnLoaded != null)
        {
            OnLoaded(go, null, null, null);
        }
    }
}
