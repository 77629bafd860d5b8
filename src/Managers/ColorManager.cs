namespace GameFramework
{
    /// <summary>
    /// Colours of item qualities; set up after the tables are read.
    /// </summary>
    public class ColorManager
    {
        private bool m_bInit = false;

        public bool IsInit
        {
            get { return m_bInit; }
        }

        public void InitColor()
        {
            m_bInit = true;
        }
    }
}
