using myUnitTask;
using UnityEngine;

/// <summary>
/// The hot-fix side's loaders for the main program's load tasks.
/// </summary>
public static class ResourceLoadDel
{
    public static void OnLoadUI(object task)
    {
        UILoadTask t = (UILoadTask)task;
        GameObject go = t.Load();
        if (go != null)
        {
            t.Done(go);
        }
    }

    public static void OnLoadModel(object task)
    {
        CharModelLoadTask t = (CharModelLoadTask)task;
        GameObject go = t.Load();
        if (go != null)
        {
            t.Done(go);
        }
    }

    public static void OnLoadStoryAnimation(object task)
    {
        StoryAnimationLoadTask t = (StoryAnimationLoadTask)task;
        GameObject go = t.Load();
        if (go != null)
        {
            t.Done(go);
        }
    }

    /// <summary>Sounds are not instantiated: the loaded template itself goes to the callback.</summary>
    public static void OnLoadSound(object task)
    {
        SoundLoadtask t = (SoundLoadtask)task;
        GameObject clip = Resources.Load(t.Path) as GameObject;
        if (clip == null)
        {
            Debug.LogError("SoundLoadtask: no sound " + t.Path);
            return;
        }
        t.Done(clip);
    }
}
