using System;
using UnityEngine;

/// <summary>
/// Loads a prefab, puts the copy under the parent and hands it to the callback.
/// </summary>
public class PrefabLoadTask : LoadTask
{
    public PrefabLoadTask(string path, Action<GameObject, object, object, object> onLoaded, GameObject parent)
        : base(path, onLoaded, parent)
    {
    }

    public override void Execute()
    {
        GameObject go = InstantiateFromResources();
        if (go != null)
        {
            Finish(go);
        }
    }
}
