/*
 * Keeps login and settings values in static fields, each mirrored to a Unity PlayerPrefs key of
 * the same name. Every getter and setter starts with Check, so the first access of any property
 * loads all of them through Init. Setters call Save after each single write, which flushes on
 * every change rather than in batches. Calling Init again rereads every key and replaces the
 * cached values.
 */
using UnityEngine;

// Settings and last-login data kept in PlayerPrefs, read once (Init) and written through.
public static class PlayerPreferenceData
{
    private static bool s_Inited;
    private static int s_LastServer;
    private static string s_LastAccount;
    private static bool s_HaveLogin;
    private static long s_CurGuid;
    private static string s_RoleName;
    private static int s_LastLevel;
    private static bool s_IsAgreeGameAgreement;
    private static int s_NewRegister;
    private static int s_GameFrameQuality;
    private static int s_SettingTexture;
    private static bool s_AutoCombatWhenAFK;

    public static void Init()
    {
        // -1 is returned until a server has been saved; LastLevel uses the same default.
        s_LastServer = PlayerPrefs.GetInt("LastServer", -1);
        s_LastAccount = PlayerPrefs.GetString("LastAccount", "");
        // Bools are stored as ints, 1 for true and 0 for false; any nonzero stored value reads as
        // true.
        s_HaveLogin = PlayerPrefs.GetInt("HaveLogin", 0) != 0;
        long guid;
        // PlayerPrefs has no long type, so the guid is kept as a string; a missing or unparsable
        // value reads as -1, e.g. "abc" gives -1.
        s_CurGuid = long.TryParse(PlayerPrefs.GetString("CurGuid", "-1"), out guid) ? guid : -1;
        s_RoleName = PlayerPrefs.GetString("RoleName", "");
        s_LastLevel = PlayerPrefs.GetInt("LastLevel", -1);
        s_IsAgreeGameAgreement = PlayerPrefs.GetInt("IsAgreeGameAgreement", 0) != 0;
        s_NewRegister = PlayerPrefs.GetInt("NewRegister", 0);
        // Quality defaults to the Medium value of EGameQualitySetting when it was never saved.
        s_GameFrameQuality = PlayerPrefs.GetInt("GameFrameQuality", (int)EGameQualitySetting.Medium);
        s_SettingTexture = PlayerPrefs.GetInt("SettingTexture", 0);
        s_AutoCombatWhenAFK = PlayerPrefs.GetInt("AutoCombatWhenAFK", 0) != 0;
        s_Inited = true;
    }

    public static int LastServer
    {
        get { Check(); return s_LastServer; }
        set { Check(); s_LastServer = value; SaveInt("LastServer", value); }
    }

    public static string LastAccount
    {
        get { Check(); return s_LastAccount; }
        // Null is stored as an empty string, so the getter never returns null; RoleName does the
        // same.
        set { Check(); s_LastAccount = value ?? ""; SaveString("LastAccount", s_LastAccount); }
    }

    public static bool HaveLogin
    {
        get { Check(); return s_HaveLogin; }
        set { Check(); s_HaveLogin = value; SaveInt("HaveLogin", value ? 1 : 0); }
    }

    public static long CurGuid
    {
        get { Check(); return s_CurGuid; }
        // Written with ToString, so Init's long.TryParse reads the same digits back.
        set { Check(); s_CurGuid = value; SaveString("CurGuid", value.ToString()); }
    }

    public static string RoleName
    {
        get { Check(); return s_RoleName; }
        set { Check(); s_RoleName = value ?? ""; SaveString("RoleName", s_RoleName); }
    }

    public static int LastLevel
    {
        get { Check(); return s_LastLevel; }
        set { Check(); s_LastLevel = value; SaveInt("LastLevel", value); }
    }

    public static bool IsAgreeGameAgreement
    {
        get { Check(); return s_IsAgreeGameAgreement; }
        set { Check(); s_IsAgreeGameAgreement = value; SaveInt("IsAgreeGameAgreement", value ? 1 : 0); }
    }

    public static int NewRegister
    {
        get { Check(); return s_NewRegister; }
        set { Check(); s_NewRegister = value; SaveInt("NewRegister", value); }
    }

    public static int GameFrameQuality
    {
        get { Check(); return s_GameFrameQuality; }
        set { Check(); s_GameFrameQuality = value; SaveInt("GameFrameQuality", value); }
    }

    public static int SettingTexture
    {
        get { Check(); return s_SettingTexture; }
        set { Check(); s_SettingTexture = value; SaveInt("SettingTexture", value); }
    }

    public static bool AutoCombatWhenAFK
    {
        get { Check(); return s_AutoCombatWhenAFK; }
        set { Check(); s_AutoCombatWhenAFK = value; SaveInt("AutoCombatWhenAFK", value ? 1 : 0); }
    }

    /// <summary>
    /// Lazy load for callers that touch a property before Init was called.
    /// </summary>
    private static void Check()
    {
        if (!s_Inited)
        {
            Init();
        }
    }

    private static void SaveInt(string key, int value)
    {
        PlayerPrefs.SetInt(key, value);
        // Save flushes every pending PlayerPrefs change, not only this key.
        PlayerPrefs.Save();
    }

    private static void SaveString(string key, string value)
    {
        PlayerPrefs.SetString(key, value);
        PlayerPrefs.Save();
    }
}
