namespace GameFramework
{
    /// <summary>
    /// New-player guide; set up after the public texts are loaded and again on a new login.
    /// </summary>
    public class GuideManager
    {
        private bool m_bInit = false;

        public bool IsInit
        {
            get { return m_bInit; }
        }

        public void InitGuide()
        {
            m_bInit = true;
        }
    }
}
