/*
 * Binds plain C# objects one-to-one to Unity GameObjects and drives them each frame. Two
 * dictionaries hold the binding in both directions, and AddComponent and RemoveComponent change
 * both together. ObjUpdate walks a copy of the bindings. It drops those whose GameObject was
 * destroyed, skips inactive ones, and calls each object's parameterless Update, found by
 * reflection and cached per type.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public class ObjFactory
{
    private static ObjFactory s_Inst;

    private readonly Dictionary<GameObject, object> m_ByGo = new Dictionary<GameObject, object>();
    private readonly Dictionary<object, GameObject> m_GoByObj = new Dictionary<object, GameObject>();
    /// <summary>
    /// Caches the Update lookup per type, including null for types without one, so reflection runs
    /// only once per type.
    /// </summary>
    private readonly Dictionary<Type, MethodInfo> m_UpdateMethods = new Dictionary<Type, MethodInfo>();
    /// <summary>
    /// Reused buffer, so ObjUpdate can iterate while Update calls add or remove bindings.
    /// </summary>
    private readonly List<KeyValuePair<GameObject, object>> m_Snapshot = new List<KeyValuePair<GameObject, object>>();

    public static ObjFactory Inst
    {
        get
        {
            if (s_Inst == null)
            {
                s_Inst = new ObjFactory();
            }
            return s_Inst;
        }
    }

    public T GetComponent<T>(GameObject go) where T : class
    {
        if (go == null)
        {
            return null;
        }
        object obj;
        m_ByGo.TryGetValue(go, out obj);
        return obj as T;
    }

    public T AddComponent<T>(GameObject go) where T : class, new()
    {
        if (go == null)
        {
            return null;
        }
        object obj;
        // A GameObject holds only one object, so asking for T where another type is bound removes
        // that object and binds a new T.
        if (m_ByGo.TryGetValue(go, out obj))
        {
            T bound = obj as T;
            if (bound != null)
            {
                return bound;
            }
            RemoveComponent(obj);
        }
        T created = new T();
        m_ByGo.Add(go, created);
        m_GoByObj.Add(created, go);
        return created;
    }

    public GameObject GetGameObject(object obj)
    {
        GameObject go;
        if (obj != null && m_GoByObj.TryGetValue(obj, out go))
        {
            return go;
        }
        return null;
    }

    public void RemoveComponent(object comp)
    {
        GameObject go;
        if (comp != null && m_GoByObj.TryGetValue(comp, out go))
        {
            m_GoByObj.Remove(comp);
            m_ByGo.Remove(go);
        }
    }

    public void ObjUpdate()
    {
        m_Snapshot.Clear();
        m_Snapshot.AddRange(m_ByGo);
        for (int i = 0; i < m_Snapshot.Count; i++)
        {
            GameObject go = m_Snapshot[i].Key;
            object obj = m_Snapshot[i].Value;
            if (go == null)
            {
                // Destroyed with its GameObject.
                RemoveComponent(obj);
                continue;
            }
            // Inactive objects keep their binding but are not updated.
            if (!go.activeInHierarchy)
            {
                continue;
            }
            MethodInfo update = GetUpdateMethod(obj.GetType());
            if (update != null)
            {
                try
                {
                    update.Invoke(obj, null);
                }
                catch (Exception e)
                {
                    // Invoke wraps whatever Update throws in a TargetInvocationException, so the
                    // inner exception is logged, and one failing object does not stop the rest.
                    LogModule.ErrorLog(obj.GetType().Name + ".Update: " + (e.InnerException ?? e));
                }
            }
        }
        m_Snapshot.Clear();
    }

    private MethodInfo GetUpdateMethod(Type type)
    {
        MethodInfo method;
        if (!m_UpdateMethods.TryGetValue(type, out method))
        {
            // Matches a public or private instance Update with no parameters; overloads that take
            // parameters are ignored.
            method = type.GetMethod("Update", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            m_UpdateMethods.Add(type, method);
        }
        return method;
    }
}
