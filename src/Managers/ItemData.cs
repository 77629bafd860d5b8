namespace Games.Item
{
    /// <summary>
    /// Data of players seen while offline (rank lists, visits).
    /// </summary>
    public class OfflinePlayerData { }
}

namespace FB
{
    /// <summary>
    /// Seven-star data of the player.
    /// </summary>
    public class SevenStarData { }
}

namespace hotfix
{
    /// <summary>
    /// Server-side switches the client keeps for the session.
    /// </summary>
    public class ServerConfig { }
}

namespace hotfix.FB
{
    /// <summary>
    /// Logic of the running scene (GameManager.SceneLogic).
    /// </summary>
    public class SceneLogic { }
}

namespace Module.Log
{
    // Marks the namespace that LoginUI imports.
    internal static class LogNamespaceMarker { }
}
