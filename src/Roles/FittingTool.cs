using UnityEngine;

/// <summary>
/// 换装/着色工具
/// </summary>
public static class FittingTool
{
    /// <summary>
    /// 0xRRGGBB -> Color (alpha 1): 0xFF8000 gives (1, 0.502, 0).
    /// </summary>
    public static Color ConvetIntToColor(int rgb)
    {
        float r = ((rgb >> 16) & 0xFF) / 255f;
        float g = ((rgb >> 8) & 0xFF) / 255f;
        float b = (rgb & 0xFF) / 255f;
        return new Color(r, g, b);
    }

    /// <summary>
    /// "RRGGBB" (an optional leading '#') -> Color; false for text that is not six hex digits.
    /// </summary>
    public static bool TryParseColor(string hex, out Color color)
    {
        color = new Color(1f, 1f, 1f);
        if (string.IsNullOrEmpty(hex))
        {
            return false;
        }
        string s = hex.StartsWith("#") ? hex.Substring(1) : hex;
        int rgb;
        if (s.Length != 6 || !int.TryParse(s, System.Globalization.NumberStyles.HexNumber, null, out rgb))
        {
            return false;
        }
        color = ConvetIntToColor(rgb);
        return true;
    }
}
