/*
 * Global on/off switches for per-frame subsystems, all starting true, plus one Update delegate.
 * Each Create call replaces the static Instance with a new object, so ActUpdate starts null on it
 * and has to be set again.
 */
using System;

public class UnityPlayerInvoke
{
    public static UnityPlayerInvoke Instance { get; private set; }

    public static bool IsUIUpdate = true;
    public static bool IsRedUpdate = true;
    public static bool IsFrameCheck = true;
    public static bool IsActiveScene = true;
    public static bool IsNetworkTick = true;
    public static bool IsObjUpdate = true;
    public static bool IsEffectManager = true;
    public static bool IsMapAutoPath = true;
    public static bool IsWeatherUpdate = true;
    public static bool IsMissionUpdate = true;
    public static bool IsAutoPath = true;
    public static bool IsProcessInput = true;
    public static bool IsSoundUpdate = true;
    public static bool IsDelaItemDel = true;
    public static bool IsWuhunCheck = true;
    public static bool IsCameraLateUpdate = true;
    public static bool IsPoolUpdate = true;

    /// <summary>
    /// Null until assigned on the instance that Create returns.
    /// </summary>
    public Action ActUpdate;

    public static UnityPlayerInvoke Create()
    {
        Instance = new UnityPlayerInvoke();
        return Instance;
    }
}
