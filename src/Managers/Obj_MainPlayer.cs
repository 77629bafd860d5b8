/*
 * Main player that can reset its mount and flight state and can look up the running scene's type.
 * If the scene table has no row, the type falls back to SCENETYPE_NORMAL.
 */
namespace Games.LogicObj
{
    public class Obj_MainPlayer : Obj_Character
    {
        public SMDQQGameData QQData;

        public bool m_IsChangeScene = false;

        public void Clear()
        {
            MountID = -1;
            IsFlying = false;
        }

        public GameDefine_Globe.SCENE_TYPE GetCurrentSceneType()
        {
            Shark.FB_SceneClass data = FB_SceneClassProvider.Instance.GetDataById(GameManager.gameManager.RunningScene);
            return data != null ? (GameDefine_Globe.SCENE_TYPE)data.Type : GameDefine_Globe.SCENE_TYPE.SCENETYPE_NORMAL;
        }
    }
}
