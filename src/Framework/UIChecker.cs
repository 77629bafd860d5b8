/*
 * Null-tolerant setters for a GameObject's active state and a sprite name; each writes only when
 * the value actually changes.
 */
using UnityEngine;

public static class UIChecker
{
    public static void SetActive(GameObject go, bool active)
    {
        if (go != null && go.activeSelf != active)
        {
            go.SetActive(active);
        }
    }

    public static void SetSprite(UISprite sprite, string spriteName)
    {
        if (sprite != null && sprite.spriteName != spriteName)
        {
            sprite.spriteName = spriteName;
        }
    }
}
