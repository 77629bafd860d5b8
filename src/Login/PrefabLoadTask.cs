/*
 * Load task that runs synchronously in Execute: it instantiates, then calls back, and skips the
 * callback when the resource is missing.
 */
using System;
using UnityEngine;

public class PrefabLoadTask : LoadTask
{
    public PrefabLoadTask(string path, Action<GameObject, object, object, object> onLoaded, GameObject parent)
        : base(path, onLoaded, parent)
    {
    }

    public override void Execute()
    {
        LoadAndDone();
    }
}
