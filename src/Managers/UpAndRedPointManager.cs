namespace GameFramework
{
    /// <summary>
    /// Red points and upgrade arrows of the main screen. GameManager ticks it once the tables
    /// are read; the checks themselves answer EEventType.Event_CheckAllRedPoint.
    /// </summary>
    public class UpAndRedPointManager
    {
        private int m_UpdateCount = 0;

        public int UpdateCount
        {
            get { return m_UpdateCount; }
        }

        public void Update()
        {
            m_UpdateCount++;
        }
    }
}
