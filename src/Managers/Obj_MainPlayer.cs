namespace Games.LogicObj
{
    /// <summary>
    /// The player's own character.
    /// </summary>
    public class Obj_MainPlayer : Obj_Character
    {
        /// <summary>
        /// QQ-lobby membership of the player (set by QQGameData).
        /// </summary>
        public SMDQQGameData QQData;

        /// <summary>
        /// Set by GameManager.BeforeChangeScene while a scene change runs.
        /// </summary>
        public bool m_IsChangeScene = false;

        /// <summary>
        /// Leaves mount and flight, before a scene change.
        /// </summary>
        public void Clear()
        {
            MountID = -1;
            IsFlying = false;
        }

        /// <summary>
        /// Kind of the running scene, from its FB_SceneClass row; a scene with no row is a normal one.
        /// </summary>
        public GameDefine_Globe.SCENE_TYPE GetCurrentSceneType()
        {
            Shark.FB_SceneClass data = FB_SceneClassProvider.Instance.GetDataById(GameManager.gameManager.RunningScene);
            if (data == null)
            {
                return GameDefine_Globe.SCENE_TYPE.SCENETYPE_NORMAL;
            }
            return (GameDefine_Globe.SCENE_TYPE)data.Type;
        }
    }
}
