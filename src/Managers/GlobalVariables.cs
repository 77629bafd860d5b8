namespace hotfix
{
    /// <summary>
    /// Shared variables of code that runs on both client and server sides.
    /// </summary>
    public class GlobalVariables
    {
        private static GlobalVariables m_Instance = new GlobalVariables();

        public static GlobalVariables Instance
        {
            get { return m_Instance; }
        }

        /// <summary>
        /// Set by GameManager.Awake: this process is the game client.
        /// </summary>
        public bool IsClient = false;
    }
}
