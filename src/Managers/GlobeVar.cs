namespace hotfix.GlobeDefine
{
    /// <summary>
    /// Process-wide flags of the client.
    /// </summary>
    public static class GlobeVar
    {
        /// <summary>
        /// True until the persistent systems have been built by GameManager.InitGame.
        /// </summary>
        public static bool s_FirstInitGame = true;
    }
}
