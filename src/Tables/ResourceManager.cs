using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

/// <summary>
/// Reads the data tables (Resources/Table/&lt;Name&gt;.txt) into their providers and instantiates
/// resources by path. Tables that give no data are handed to the no-data handler, which keeps
/// their names until FlushLostDataTbToFile writes them out.
/// </summary>
public static class ResourceManager
{
    public const string LostDataFileName = "LostDataTb.txt";

    /// <summary>
    /// LostDataTb.txt beside the program.
    /// </summary>
    public static string LostDataFile
    {
        get { return Path.Combine(AppContext.BaseDirectory, LostDataFileName); }
    }

    private static Action<string> s_NoDataHandler;
    private static readonly List<string> s_LostTables = new List<string>();
    private static readonly object s_Lock = new object();

    public static void RegisterHanderForNoData()
    {
        s_NoDataHandler = RecordLostTable;
    }

    /// <summary>
    /// Loads every table, then marks the tables as read, even when some failed, so start-up goes
    /// on (a failed table is logged and handed to the no-data handler). Runs on a worker thread.
    /// </summary>
    public static void LoadFBTable()
    {
        try
        {
            LoadTable("ActivityShowBase", FB_ActivityShowBaseProvider.Instance.LoadResource);
            LoadTable("BloodPossessedModel", FB_BloodPossessedModelProvider.Instance.LoadResource);
            LoadTable("CameraEffect", FB_CameraEffectProvider.Instance.LoadResource);
            LoadTable("CharModel", FB_CharModelProvider.Instance.LoadResource);
            LoadTable("ClientConfig", FB_ClientConfigProvider.Instance.LoadResource);
            LoadTable("CopySceneLimit", FB_CopySceneLimitProvider.Instance.LoadResource);
            LoadTable("CreatePlayer", FB_CreatePlayerProvider.Instance.LoadResource);
            LoadTable("DiamondGongZhenAll", FB_DiamondGongZhenAllProvider.Instance.LoadResource);
            LoadTable("EquipAttr", FB_EquipAttrProvider.Instance.LoadResource);
            LoadTable("FlashDaTingReward", FB_FlashDaTingRewardProvider.Instance.LoadResource);
            LoadTable("fwqlist", FB_fwqlistProvider.Instance.LoadResource);
            LoadTable("gonggao", FB_gonggaoProvider.Instance.LoadResource);
            LoadTable("OccupationBase", FB_OccupationBaseProvider.Instance.LoadResource);
            LoadTable("PlayerSkinBase", FB_PlayerSkinBaseProvider.Instance.LoadResource);
            LoadTable("QQDaTingReward", FB_QQDaTingRewardProvider.Instance.LoadResource);
            LoadTable("QQDaWanKa", FB_QQDaWanKaProvider.Instance.LoadResource);
            LoadTable("QQDaWanKaReward", FB_QQDaWanKaRewardProvider.Instance.LoadResource);
            LoadTable("RoleBaseAttr", FB_RoleBaseAttrProvider.Instance.LoadResource);
            LoadTable("SceneClass", FB_SceneClassProvider.Instance.LoadResource);
            LoadTable("StrDictionary", FB_StrDictionaryProvider.Instance.LoadResource);
            LoadTable("StrengthenBase", FB_StrengthenBaseProvider.Instance.LoadResource);
            LoadTable("SYHJuBaoFuDaiReward", FB_SYHJuBaoFuDaiRewardProvider.Instance.LoadResource);
            LoadTable("SYHJuBaoPenReward", FB_SYHJuBaoPenRewardProvider.Instance.LoadResource);
            StrDictionary.ResetMissingReport();
        }
        finally
        {
            GameManager.IsFinishReadTables = true;
        }
    }

    private static void LoadTable(string tableName, Func<string, bool> load)
    {
        bool bHasData;
        try
        {
            bHasData = load(tableName);
        }
        catch (Exception e)
        {
            LogModule.ErrorLog(string.Format("table {0} failed to load: {1}", tableName, e.Message));
            bHasData = false;
        }

        Action<string> handler = s_NoDataHandler;
        if (!bHasData && handler != null)
        {
            handler(tableName);
        }
    }

    private static void RecordLostTable(string tableName)
    {
        lock (s_Lock)
        {
            if (!s_LostTables.Contains(tableName))
            {
                s_LostTables.Add(tableName);
            }
        }
    }

    /// <summary>
    /// Loads the resource at path and returns a copy named name, or null when there is none.
    /// </summary>
    public static UnityEngine.Object InstantiateResource(string path, string name)
    {
        UnityEngine.Object res = Resources.Load(path);
        if (res == null)
        {
            LogModule.ErrorLog("resource not found: " + path);
            return null;
        }
        UnityEngine.Object inst = UnityEngine.Object.Instantiate(res);
        inst.name = name;
        return inst;
    }

    /// <summary>
    /// Appends the names of the tables that had no data to LostDataFile, one a line, and forgets
    /// them. Nothing is written when there are none.
    /// </summary>
    public static void FlushLostDataTbToFile()
    {
        List<string> lost;
        lock (s_Lock)
        {
            if (s_LostTables.Count == 0)
            {
                return;
            }
            lost = new List<string>(s_LostTables);
            s_LostTables.Clear();
        }

        try
        {
            File.AppendAllLines(LostDataFile, lost);
        }
        catch (Exception e)
        {
            LogModule.ErrorLog("cannot write " + LostDataFileName + ": " + e.Message);
        }
    }
}
