/*
 * Holder for a GameObject and frame callback delegates. Each Create replaces the static Instance
 * with a fresh object, so delegates set on earlier instances are no longer reachable through it.
 */
using System;
using UnityEngine;

public class UnityInvoke
{
    public static UnityInvoke Instance { get; private set; }

    public GameObject gameObject;
    public Action ActUpdate;
    public Action ActLateUpdate;
    public Action ActOnApplicationQuit;
    public Action<bool> ActOnApplicationPause;

    public static UnityInvoke Create(GameObject go)
    {
        Instance = new UnityInvoke();
        Instance.gameObject = go;
        return Instance;
    }
}
