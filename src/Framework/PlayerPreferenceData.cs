using UnityEngine;

/// <summary>
/// Settings and last-login data kept between runs in PlayerPrefs.
/// </summary>
public static class PlayerPreferenceData
{
    private const string KeyLastServer = "LastServer";
    private const string KeyLastAccount = "LastAccount";
    private const string KeyHaveLogin = "HaveLogin";
    private const string KeyCurGuid = "CurGuid";
    private const string KeyRoleName = "RoleName";
    private const string KeyLastLevel = "LastLevel";
    private const string KeyAgreement = "IsAgreeGameAgreement";
    private const string KeyNewRegister = "NewRegister";
    private const string KeyFrameQuality = "GameFrameQuality";
    private const string KeySettingTexture = "SettingTexture";
    private const string KeyAutoCombat = "AutoCombatWhenAFK";

    // Medium quality until the player picks one.
    private const int DefaultFrameQuality = 2;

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

    /// <summary>
    /// Reads every value from PlayerPrefs (again).
    /// </summary>
    public static void Init()
    {
        s_LastServer = PlayerPrefs.GetInt(KeyLastServer, -1);
        s_LastAccount = PlayerPrefs.GetString(KeyLastAccount, "");
        s_HaveLogin = PlayerPrefs.GetInt(KeyHaveLogin, 0) != 0;
        long guid;
        s_CurGuid = long.TryParse(PlayerPrefs.GetString(KeyCurGuid, "-1"), out guid) ? guid : -1;
        s_RoleName = PlayerPrefs.GetString(KeyRoleName, "");
        s_LastLevel = PlayerPrefs.GetInt(KeyLastLevel, -1);
        s_IsAgreeGameAgreement = PlayerPrefs.GetInt(KeyAgreement, 0) != 0;
        s_NewRegister = PlayerPrefs.GetInt(KeyNewRegister, 0);
        s_GameFrameQuality = PlayerPrefs.GetInt(KeyFrameQuality, DefaultFrameQuality);
        s_SettingTexture = PlayerPrefs.GetInt(KeySettingTexture, 0);
        s_AutoCombatWhenAFK = PlayerPrefs.GetInt(KeyAutoCombat, 0) != 0;
        s_Inited = true;
    }

    public static int LastServer
    {
        get { Check(); return s_LastServer; }
        set { Check(); s_LastServer = value; SaveInt(KeyLastServer, value); }
    }

    public static string LastAccount
    {
        get { Check(); return s_LastAccount; }
        set { Check(); s_LastAccount = value ?? ""; SaveString(KeyLastAccount, s_LastAccount); }
    }

    public static bool HaveLogin
    {
        get { Check(); return s_HaveLogin; }
        set { Check(); s_HaveLogin = value; SaveInt(KeyHaveLogin, value ? 1 : 0); }
    }

    public static long CurGuid
    {
        get { Check(); return s_CurGuid; }
        set { Check(); s_CurGuid = value; SaveString(KeyCurGuid, value.ToString()); }
    }

    public static string RoleName
    {
        get { Check(); return s_RoleName; }
        set { Check(); s_RoleName = value ?? ""; SaveString(KeyRoleName, s_RoleName); }
    }

    public static int LastLevel
    {
        get { Check(); return s_LastLevel; }
        set { Check(); s_LastLevel = value; SaveInt(KeyLastLevel, value); }
    }

    public static bool IsAgreeGameAgreement
    {
        get { Check(); return s_IsAgreeGameAgreement; }
        set { Check(); s_IsAgreeGameAgreement = value; SaveInt(KeyAgreement, value ? 1 : 0); }
    }

    public static int NewRegister
    {
        get { Check(); return s_NewRegister; }
        set { Check(); s_NewRegister = value; SaveInt(KeyNewRegister, value); }
    }

    public static int GameFrameQuality
    {
        get { Check(); return s_GameFrameQuality; }
        set { Check(); s_GameFrameQuality = value; SaveInt(KeyFrameQuality, value); }
    }

    /// <summary>
    /// Render texture setting: 0/1 = 1800 px, 2 = 1200 px (GameManager.ResetRenderTexture).
    /// </summary>
    public static int SettingTexture
    {
        get { Check(); return s_SettingTexture; }
        set { Check(); s_SettingTexture = value; SaveInt(KeySettingTexture, value); }
    }

    public static bool AutoCombatWhenAFK
    {
        get { Check(); return s_AutoCombatWhenAFK; }
        set { Check(); s_AutoCombatWhenAFK = value; SaveInt(KeyAutoCombat, value ? 1 : 0); }
    }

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
        PlayerPrefs.Save();
    }

    private static void SaveString(string key, string value)
    {
        PlayerPrefs.SetString(key, value);
        PlayerPrefs.Save();
    }
}
