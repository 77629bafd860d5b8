using UnityEngine;

// Build and launch flags, read from the launch settings here (a real build bakes them in).
public static class EnvUtils
{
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

    public static bool IsEDITOR_ABMOD()
    {
        return IsOn("abmod", 0);
    }

    // The account is typed on the login screen instead of coming from the channel SDK.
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
        return IsUNITY_IOS() && SystemInfo.systemMemorySize < 2048;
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
