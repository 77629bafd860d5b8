/*
 * Small static helpers. Scene music is tracked only as a remembered id plus a debug log, and -1
 * means none is playing.
 */
using System.Globalization;
using UnityEngine;

public static class Utils
{
    private static int s_SceneMusicId = -1;

    public static Color GetColorByString(string hex)
    {
        if (string.IsNullOrEmpty(hex))
        {
            return Color.white;
        }
        hex = hex.TrimStart('#');
        uint value;
        // Only six or eight hex digits pass, after any leading # is removed; anything else is
        // logged and gives white.
        if ((hex.Length != 6 && hex.Length != 8) || !uint.TryParse(hex, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out value))
        {
            LogModule.ErrorLog("bad color string: " + hex);
            return Color.white;
        }
        if (hex.Length == 6)
        {
            // Six digits get full alpha: FF8000 becomes 0xFF8000FF, read as red 1, green 128/255,
            // blue 0, alpha 1.
            value = (value << 8) | 0xFF;
        }
        return new Color(((value >> 24) & 0xFF) / 255f, ((value >> 16) & 0xFF) / 255f, ((value >> 8) & 0xFF) / 255f, (value & 0xFF) / 255f);
    }

    public static void PlaySceneMusic(int musicId)
    {
        // Asking for the playing id again does nothing; StopSceneMusic resets to -1 so the same id
        // can start again.
        if (musicId == s_SceneMusicId)
        {
            return;
        }
        s_SceneMusicId = musicId;
        LogModule.DebugLog("scene music " + musicId);
    }

    public static void StopSceneMusic()
    {
        if (s_SceneMusicId != -1)
        {
            LogModule.DebugLog("scene music stopped");
        }
        s_SceneMusicId = -1;
    }

    public static void InitCommonStr()
    {
        StrDictionary.ResetMissingReport();
    }

    // UIAnchor hook: desktop and web screens are not held to a phone's safe area.
    public static bool IsExternScreenNotLimit()
    {
        return !EnvUtils.IsUNITY_ANDROID() && !EnvUtils.IsUNITY_IOS();
    }
}
