namespace GameFramework
{
    /// <summary>
    /// Runs missions on its own while the player idles; started once by GameManager.InitGame
    /// and ticked by the object loop.
    /// </summary>
    public class MissionRobot
    {
        private bool m_bStarted = false;
        private int m_TickCount = 0;

        public bool IsStarted
        {
            get { return m_bStarted; }
        }

        public int TickCount
        {
            get { return m_TickCount; }
        }

        public void Start()
        {
            m_bStarted = true;
            m_TickCount = 0;
        }

        public void FixedUpdate()
        {
            if (m_bStarted)
            {
                m_TickCount++;
            }
        }
    }
}
