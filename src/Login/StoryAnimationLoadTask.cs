/*
 * Load task for story animations. Execute hands the task to the static _actExecute delegate, which
 * must be set before any Execute call.
 */
using System;
using UnityEngine;

namespace myUnitTask
{
    public class StoryAnimationLoadTask : LoadTask
    {
        public static Action<object> _actExecute;

        public StoryAnimationLoadTask(string path, Action<GameObject, object, object, object> onLoaded, GameObject parent)
            : base(path, onLoaded, parent)
        {
        }

        public override void Execute()
        {
            _actExecute(this);
        }
    }
}
