/*
 * Static handlers for the load-task hooks. Each casts the object back to its task type, so a task
 * of another type throws InvalidCastException. UI, model and story tasks load, instantiate and
 * call back.
 */
using myUnitTask;
using UnityEngine;

public static class ResourceLoadDel
{
    public static void OnLoadUI(object task)
    {
        ((UILoadTask)task).LoadAndDone();
    }

    public static void OnLoadModel(object task)
    {
        ((CharModelLoadTask)task).LoadAndDone();
    }

    public static void OnLoadStoryAnimation(object task)
    {
        ((StoryAnimationLoadTask)task).LoadAndDone();
    }

    // Sounds are not instantiated: the loaded template itself goes to the callback.
    public static void OnLoadSound(object task)
    {
        SoundLoadtask t = (SoundLoadtask)task;
        // The sound template is not parented, and a missing one is only logged, with no callback.
        GameObject clip = Resources.Load(t.Path) as GameObject;
        if (clip == null)
        {
            LogModule.ErrorLog("SoundLoadtask: no sound " + t.Path);
            return;
        }
        t.Done(clip);
    }
}
