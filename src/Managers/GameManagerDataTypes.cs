/*
 * Member-less data types in four namespaces, plus Module.Log, which is declared with no contents.
 */
namespace Games.Item
{
    public class OfflinePlayerData { }
}

namespace FB
{
    public class SevenStarData { }
}

namespace hotfix
{
    public class ServerConfig { }
}

namespace hotfix.FB
{
    public class SceneLogic { }
}

// LoginUI imports this namespace.
namespace Module.Log
{
}
