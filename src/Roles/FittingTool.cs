/*
 * Converts 0xRRGGBB integers, and 6-digit hex strings with an optional '#', into opaque Unity
 * colors.
 */
using UnityEngine;

public static class FittingTool
{
    public static Color ConvetIntToColor(int rgb)
    {
        // Example: 0xFF8000 gives (1, about 0.502, 0). Bits above the low 24 are ignored.
        return new Color(((rgb >> 16) & 0xFF) / 255f, ((rgb >> 8) & 0xFF) / 255f, (rgb & 0xFF) / 255f);
    }

    public static bool TryParseColor(string hex, out Color color)
    {
        // The color is white whenever parsing fails.
        color = new Color(1f, 1f, 1f);
        int rgb;
        if (string.IsNullOrEmpty(hex))
        {
            return false;
        }
        string s = hex.StartsWith("#") ? hex.Substring(1) : hex;
        // Example: "#00FF00" gives green, while "FFF" fails the length check.
        if (s.Length != 6 || !int.TryParse(s, System.Globalization.NumberStyles.HexNumber, null, out rgb))
        {
            return false;
        }
        color = ConvetIntToColor(rgb);
        return true;
    }
}
