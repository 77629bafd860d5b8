namespace GameFramework
{
    /// <summary>
    /// Weather of the running scene: set up when a scene finishes loading, ticked by the object loop.
    /// </summary>
    public class WeatherManager
    {
        private int m_SceneId = -1;
        private float m_fElapsed = 0.0f;

        /// <summary>
        /// The scene the weather was set up for (-1 before the first scene).
        /// </summary>
        public int SceneId
        {
            get { return m_SceneId; }
        }

        /// <summary>
        /// Seconds since the weather of this scene started.
        /// </summary>
        public float Elapsed
        {
            get { return m_fElapsed; }
        }

        public void Init()
        {
            m_SceneId = GameManager.gameManager.RunningScene;
            m_fElapsed = 0.0f;
        }

        public void FixedUpdate()
        {
            if (m_SceneId >= 0)
            {
                m_fElapsed += UnityEngine.Time.deltaTime;
            }
        }
    }
}
