/*
 * Shared bridge singleton between the launcher and the rest of the client. It owns the gfx event
 * manager and an asset bundle manager, and reads launch options into fields when constructed. It
 * also offers small helpers for tips, the client version, hot-fix type lookup and cleanup.
 * Instance creates the bridge on first use, and a later Create swaps in a fresh one with a new
 * event manager.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class GfxLogicBrige
{
    private static GfxLogicBrige s_Instance;

    public static GfxLogicBrige Instance
    {
        get { return s_Instance ?? Create(); }
    }

    public static GfxEventManager GfxEventManager
    {
        get { return Instance.m_EventManager; }
    }

    private readonly GfxEventManager m_EventManager = new GfxEventManager();
    private List<Type> m_HotfixTypes;

    /// <summary>
    /// These initializers read LaunchSettings once, at construction, so later changes to the
    /// settings are not seen.
    /// </summary>
    public string CdnUrl = LaunchSettings.Get("cdn", "");
    public string DeviceSN = LaunchSettings.Get("devicesn", SystemInfo.deviceUniqueIdentifier);
    public string Idfa = LaunchSettings.Get("idfa", "");
    public string GameVersion = LaunchSettings.Get("version", "1.0.0.0");
    public string m_BatchSubVersion = LaunchSettings.Get("batchsubversion", "0");
    /// <summary>
    /// These flags are true only for the exact string "1"; any other value, including "true", reads
    /// as false.
    /// </summary>
    public bool IsTiShen = LaunchSettings.Get("tishen", "0") == "1";
    public bool UseTcp = LaunchSettings.Get("tcp", "0") == "1";

    public string TxtServerList;
    public string TxtNoticeList;
    public string TxtMaintainInfo;
    public string TxtSecServerList;

    public CameraEffectManager CameraEffectManager;
    public AssetBundleManager ABManager = new AssetBundleManager();
    public Func<float> GetSoundVolume;
    public float ButtonSoundVolume = 1f;
    public int CurSceneId;
    public bool IsAutocombat;
    public string ServerName = string.Empty;
    public string UMID = string.Empty;

    public static GfxLogicBrige Create()
    {
        s_Instance = new GfxLogicBrige();
        return s_Instance;
    }

    public void ShowTipsForScriptMain(string tip)
    {
        // The tip is both logged at error level and shown in an OK box with no callbacks.
        LogModule.ErrorLog("[Tip] " + tip);
        MessageBoxLogic.OpenOKBox(tip, null, null, NGUIText.Alignment.Center, null);
    }

    public void SetIsDynamicBone(bool b)
    {
    }

    public bool IsAutoGongGao()
    {
        return LaunchSettings.Get("autonotice", "0") == "1";
    }

    public string GetClientVersion()
    {
        return GameVersion;
    }

    public List<Type> GetHotfixTypes()
    {
        // Scans the assembly that defines HotFixStart once and caches the list until ResetAppDomin
        // clears it.
        return m_HotfixTypes ?? (m_HotfixTypes = new List<Type>(typeof(HotFixStart).Assembly.GetTypes()));
    }

    public void ResetAppDomin()
    {
        m_HotfixTypes = null;
    }

    public void FileDispose()
    {
        ABManager.Clear();
        Console.Out.Flush();
    }
}
