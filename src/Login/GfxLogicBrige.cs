using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The bridge between the main program and the hot-fix code: what the main program knows (device,
/// version, CDN address and the CDN texts it fetched, platform switches from the launch settings)
/// and the services it offers (asset loading, tips, events).
/// </summary>
public class GfxLogicBrige
{
    private static GfxLogicBrige s_Instance;

    public static GfxLogicBrige Instance
    {
        get
        {
            if (s_Instance == null)
            {
                s_Instance = new GfxLogicBrige();
            }
            return s_Instance;
        }
    }

    public static GfxEventManager GfxEventManager
    {
        get { return Instance.m_EventManager; }
    }

    private readonly GfxEventManager m_EventManager = new GfxEventManager();
    private List<Type> m_HotfixTypes;

    public string CdnUrl = LaunchSettings.Get("cdn", "");
    public string DeviceSN = LaunchSettings.Get("devicesn", SystemInfo.deviceUniqueIdentifier);
    public string Idfa = LaunchSettings.Get("idfa", "");
    public string GameVersion = LaunchSettings.Get("version", "1.0.0.0");
    public string m_BatchSubVersion = LaunchSettings.Get("batchsubversion", "0");
    public bool IsTiShen = LaunchSettings.Get("tishen", "0") == "1";
    public bool UseTcp = LaunchSettings.Get("tcp", "0") == "1";
    public bool IsDynamicBone;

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

    /// <summary>The last tip the hot-fix code asked the main program to show.</summary>
    public string TipForScriptMain;

    /// <summary>
    /// A fresh bridge for a new run of the game (the launcher makes one when it wakes).
    /// </summary>
    public static GfxLogicBrige Create()
    {
        s_Instance = new GfxLogicBrige();
        return s_Instance;
    }

    public void ShowTipsForScriptMain(string tip)
    {
        TipForScriptMain = tip;
        Debug.LogError("[Tip] " + tip);
    }

    public void SetIsDynamicBone(bool b)
    {
        IsDynamicBone = b;
    }

    public bool IsAutoGongGao()
    {
        return LaunchSettings.Get("autonotice", "0") == "1";
    }

    public string GetClientVersion()
    {
        return GameVersion;
    }

    /// <summary>
    /// The types of the hot-fix assembly, read once until the domain is reset.
    /// </summary>
    public List<Type> GetHotfixTypes()
    {
        if (m_HotfixTypes == null)
        {
            m_HotfixTypes = new List<Type>(typeof(HotFixStart).Assembly.GetTypes());
        }
        return m_HotfixTypes;
    }

    public void ResetAppDomin()
    {
        m_HotfixTypes = null;
    }

    /// <summary>
    /// Releases what the main program holds open before quitting: pending loads and the log output.
    /// </summary>
    public void FileDispose()
    {
        ABManager.Clear();
        Console.Out.Flush();
    }
}
