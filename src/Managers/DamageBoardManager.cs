/// <summary>
/// Damage board hooks for clearing and preloading; neither method has a body.
/// </summary>
public static class DamageBoardManager
{
    public static void ClearDamageDictionary()
    {
    }

    public static void PreloadDamageBoard()
    {
    }
}
