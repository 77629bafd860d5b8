/*
 * Loads every client table into its DataInstance store and remembers the tables that came back
 * without data. It later appends those table names to a file. LoadFBTable reads the tables one
 * after another, and LoadTable catches and logs each table's failure so the rest still load.
 * Tables without data are recorded only after RegisterHanderForNoData has been called. A lock
 * shares the recorded list with FlushLostDataTbToFile. InstantiateResource loads a resource,
 * clones it and renames the clone.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public static class ResourceManager
{
    public const string LostDataFileName = "LostDataTb.txt";

    /// <summary>
    /// Off until RegisterHanderForNoData runs, so tables loaded before that call are never
    /// recorded.
    /// </summary>
    private static bool s_RecordNoData;
    private static readonly List<string> s_LostTables = new List<string>();
    private static readonly object s_Lock = new object();

    public static void RegisterHanderForNoData()
    {
        s_RecordNoData = true;
    }

    // Runs on a worker thread; the tables count as read even when some failed, so start-up goes on.
    public static void LoadFBTable()
    {
        try
        {
            LoadTable<FB_ActivityShowBase>();
            LoadTable<FB_BloodPossessedModel>();
            LoadTable<FB_CameraEffect>();
            LoadTable<FB_CharModel>();
            LoadTable<FB_ClientConfig>();
            LoadTable<Shark.FB_CopySceneLimit>();
            LoadTable<FB_CreatePlayer>();
            LoadTable<FB_DiamondGongZhenAll>();
            LoadTable<FB_EquipAttr>();
            LoadTable<FB_FlashDaTingReward>();
            LoadTable<FB_fwqlist>();
            LoadTable<FB_gonggao>();
            LoadTable<FB_OccupationBase>();
            LoadTable<FB_PlayerSkinBase>();
            LoadTable<FB_QQDaTingReward>();
            LoadTable<FB_QQDaWanKa>();
            LoadTable<FB_QQDaWanKaReward>();
            LoadTable<FB_RoleBaseAttr>();
            LoadTable<Shark.FB_SceneClass>();
            LoadTable<FB_StrDictionary>();
            LoadTable<FB_StrengthenBase>();
            LoadTable<FB_SYHJuBaoFuDaiReward>();
            LoadTable<FB_SYHJuBaoPenReward>();
            StrDictionary.ResetMissingReport();
        }
        finally
        {
            GameManager.IsFinishReadTables = true;
        }
    }

    // Reads Resources/Table/<T's name without "FB_">.txt; tables without data are kept for FlushLostDataTbToFile.
    private static void LoadTable<T>() where T : class, IDataUnit, new()
    {
        // Drops the first three characters, so FB_CharModel reads table CharModel.
        // Shark.FB_SceneClass gives SceneClass, because Name leaves out the namespace.
        string tableName = typeof(T).Name.Substring(3);
        bool bHasData;
        try
        {
            bHasData = DataInstance<T>.Instance.LoadResource(tableName);
        }
        catch (Exception e)
        {
            LogModule.ErrorLog(string.Format("table {0} failed to load: {1}", tableName, e.Message));
            bHasData = false;
        }
        if (!bHasData && s_RecordNoData)
        {
            lock (s_Lock)
            {
                // Duplicates are skipped, so a table that fails twice is listed only once.
                if (!s_LostTables.Contains(tableName))
                {
                    s_LostTables.Add(tableName);
                }
            }
        }
    }

    public static UnityEngine.Object InstantiateResource(string path, string name)
    {
        UnityEngine.Object res = Resources.Load(path);
        if (res == null)
        {
            LogModule.ErrorLog("resource not found: " + path);
            return null;
        }
        UnityEngine.Object inst = UnityEngine.Object.Instantiate(res);
        // The clone gets the given name in place of the default name Unity gives clones.
        inst.name = name;
        return inst;
    }

    public static void FlushLostDataTbToFile()
    {
        List<string> lost;
        lock (s_Lock)
        {
            if (s_LostTables.Count == 0)
            {
                return;
            }
            // Copies and clears the list under the lock, then writes outside it, so loaders never
            // wait on file I/O. A failed write is only logged.
            lost = new List<string>(s_LostTables);
            s_LostTables.Clear();
        }

        try
        {
            // Appends one name per line to the file in the application's base directory, creating
            // the file if it is absent.
            File.AppendAllLines(Path.Combine(AppContext.BaseDirectory, LostDataFileName), lost);
        }
        catch (Exception e)
        {
            LogModule.ErrorLog("cannot write " + LostDataFileName + ": " + e.Message);
        }
    }
}
