using UnityEngine;

/// <summary>
/// Build and launch flags. A real build bakes these in; here they come from the launch settings
/// (`key=value` words): editor=1, hotfix (default 1), development=1, arm64=1, abmod=1,
/// customaccount=1, ly=flash|wan360|qq, and platform (read through Application.platform).
/// </summary>
public static class EnvUtils
{
    private const int LowIOSMemoryMB = 2048;

    public static bool IsUnity_Editor()
    {
        return IsOn("editor", 0);
    }

    public static bool IsHotFix()
    {
        return IsOn("hotfix", 1);
    }

    public static bool IsDEVELOPMENT_BUILD()
    {
        return IsOn("development", 0);
    }

    public static bool IsIl2CPP_ARM64()
    {
        return IsOn("arm64", 0);
    }

    /// <summary>
    /// Editor loading through asset bundles instead of the project folders.
    /// </summary>
    public static bool IsEDITOR_ABMOD()
    {
        return IsOn("abmod", 0);
    }

    /// <summary>
    /// The account is typed on the login screen instead of coming from the channel SDK.
    /// </summary>
    public static bool IsCustomAccout()
    {
        return IsOn("customaccount", 0);
    }

    public static bool IsLyFlash()
    {
        return Ly() == "flash";
    }

    public static bool IsLyWan360()
    {
        return Ly() == "wan360";
    }

    public static bool IsLyQQ()
    {
        return Ly() == "qq";
    }

    public static bool IsUNITY_ANDROID()
    {
        return Application.platform == RuntimePlatform.Android;
    }

    public static bool IsUNITY_IOS()
    {
        return Application.platform == RuntimePlatform.IPhonePlayer;
    }

    public static bool IsLowiOS()
    {
        return IsUNITY_IOS() && SystemInfo.systemMemorySize < LowIOSMemoryMB;
    }

    private static string Ly()
    {
        return LaunchSettings.Get("ly", "").Trim().ToLowerInvariant();
    }

    private static bool IsOn(string key, int def)
    {
        return LaunchSettings.GetInt(key, def) != 0;
    }
}
