/*
 * Base for resource load tasks. Subclasses decide in Execute how to run, Load instantiates the
 * resource at Path under Parent, and Done reports a result to OnLoaded.
 */
using System;
using UnityEngine;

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

    public GameObject Load()
    {
        // Null when the path is missing or the asset is not a GameObject.
        GameObject template = Resources.Load(Path) as GameObject;
        if (template == null)
        {
            LogModule.ErrorLog("LoadTask: no resource " + Path);
            return null;
        }
        GameObject go = UnityEngine.Object.Instantiate(template);
        // Keeps the template's name instead of Unity's "(Clone)" suffix.
        go.name = template.name;
        if (Parent != null)
        {
            // Passing false keeps the prefab's local position, rotation and scale under the new
            // parent.
            go.transform.SetParent(Parent.transform, false);
        }
        return go;
    }

    public void Done(GameObject go)
    {
        if (OnLoaded != null)
        {
            OnLoaded(go, null, null, null);
        }
    }

    public void LoadAndDone()
    {
        GameObject go = Load();
        // On a failed load OnLoaded is not called; only the error log records it.
        if (go != null)
        {
            Done(go);
        }
    }
}
