namespace Games.Engine
{
    /// <summary>
    /// Touches on the scene (not on the UI); ticked by the object loop.
    /// </summary>
    public class ProcessInput
    {
        private bool m_bTouching = false;
        private float m_fTouchTime = 0.0f;

        public bool IsTouching
        {
            get { return m_bTouching; }
        }

        public void Update()
        {
            if (m_bTouching)
            {
                m_fTouchTime += UnityEngine.Time.deltaTime;
            }
        }

        /// <summary>
        /// Ends a touch in progress, e.g. when a window opens over the scene.
        /// </summary>
        public void ReleaseTouch()
        {
            m_bTouching = false;
            m_fTouchTime = 0.0f;
        }
    }
}
