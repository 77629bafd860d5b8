/*
 * Runs queued load tasks one after another, synchronously inside AddLoadTask.
 */
using System;
using System.Collections.Generic;

public class AssetBundleManager
{
    private readonly Queue<LoadTask> m_Tasks = new Queue<LoadTask>();
    private bool m_Running;

    public bool IsABMod { get; set; }

    public bool isCurrentLoading
    {
        get { return m_Running || m_Tasks.Count > 0; }
    }

    public void AddLoadTask(LoadTask task)
    {
        m_Tasks.Enqueue(task);
        // A task that adds another while running only queues it; the outer loop runs it next, so
        // tasks never nest.
        if (m_Running)
        {
            return;
        }
        m_Running = true;
        try
        {
            while (m_Tasks.Count > 0)
            {
                LoadTask t = m_Tasks.Dequeue();
                try
                {
                    t.Execute();
                }
                catch (Exception e)
                {
                    // A failing task is logged and the rest still run; finally clears m_Running
                    // even if logging throws.
                    LogModule.ErrorLog(string.Format("Load {0} failed: {1}", t.Path, e));
                }
            }
        }
        finally
        {
            m_Running = false;
        }
    }

    public void Clear()
    {
        m_Tasks.Clear();
    }
}
