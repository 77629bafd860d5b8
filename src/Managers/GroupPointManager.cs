namespace Shark
{
    /// <summary>
    /// Gathering points of the running scene: set up when a scene finishes loading, dropped
    /// before the scene changes.
    /// </summary>
    public class GroupPointManager
    {
        private int m_SceneId = -1;

        /// <summary>
        /// The scene whose points are set up (-1 when cleared).
        /// </summary>
        public int SceneId
        {
            get { return m_SceneId; }
        }

        public void InitSceneGroupPoints()
        {
            m_SceneId = GameManager.gameManager.RunningScene;
        }

        public void ClearSceneGroupPoint()
        {
            m_SceneId = -1;
        }
    }
}
