namespace Games.Item
{
    /// <summary>
    /// Items lying in areas of the running scene; set up when a scene finishes loading and
    /// cleared before the scene changes.
    /// </summary>
    public class AreaItemManager
    {
        private int m_SceneId = -1;

        /// <summary>
        /// The scene whose area items are set up (-1 when cleared).
        /// </summary>
        public int SceneId
        {
            get { return m_SceneId; }
        }

        public void InitSceneAreaItem()
        {
            m_SceneId = GameManager.gameManager.RunningScene;
        }

        public void ClearAreaItem()
        {
            m_SceneId = -1;
        }
    }
}
