namespace GameFramework
{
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
