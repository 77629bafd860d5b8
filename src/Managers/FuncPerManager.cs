namespace GameFramework
{
    /// <summary>
    /// Function previews (features that open at later levels); set up with the guide.
    /// </summary>
    public class FuncPerManager
    {
        private bool m_bInit = false;

        public bool IsInit
        {
            get { return m_bInit; }
        }

        public void InitFuncPerManager()
        {
            m_bInit = true;
        }
    }
}
