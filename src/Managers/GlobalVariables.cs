/*
 * Eagerly created singleton holding the IsClient flag, which starts false.
 */
namespace hotfix
{
    public class GlobalVariables
    {
        private static GlobalVariables m_Instance = new GlobalVariables();

        public static GlobalVariables Instance
        {
            get { return m_Instance; }
        }

        public bool IsClient = false;
    }
}
