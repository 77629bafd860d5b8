using System;
using UnityEngine;

namespace myUnitTask
{
    /// <summary>
    /// A character model load of the main program's task system; the hot-fix code does the load (_actExecute).
    /// </summary>
    public class CharModelLoadTask : LoadTask
    {
        public static Action<object> _actExecute;

        public CharModelLoadTask(string path, Action<GameObject, object, object, object> onLoaded, GameObject parent)
            : base(path, onLoaded, parent)
        {
        }

        public override void Execute()
        {
            _actExecute(this);
        }

        public void Done(GameObject go)
        {
            Finish(go);
        }

        public GameObject Load()
        {
            return InstantiateFromResources();
        }
    }
}
