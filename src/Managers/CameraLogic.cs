using UnityEngine;
using Games.LogicObj;

namespace Games.Engine
{
    /// <summary>
    /// Keeps the scene's main camera behind the main player, after the objects moved.
    /// </summary>
    public class CameraLogic
    {
        private static CameraLogic m_Instance = new CameraLogic();

        public static CameraLogic Instance
        {
            get { return m_Instance; }
        }

        /// <summary>
        /// Camera offset from the player at scale 1; GameManager.CameraScale stretches it.
        /// </summary>
        public Vector3 Offset = new Vector3(0, 6, -8);

        public void DoLateUpdate()
        {
            GameManager gm = GameManager.gameManager;
            if (gm == null || gm.ActiveScene == null || gm.ActiveScene.MainCamera == null)
            {
                return;
            }
            Obj_MainPlayer mainPlayer = Singleton<ObjManager>.Instance.MainPlayer;
            if (mainPlayer == null || mainPlayer.gameObject == null)
            {
                return;
            }
            Vector3 target = mainPlayer.gameObject.transform.position;
            float scale = gm.CameraScale;
            Transform cam = gm.ActiveScene.MainCamera.transform;
            cam.position = new Vector3(target.x + Offset.x * scale, target.y + Offset.y * scale, target.z + Offset.z * scale);
        }
    }
}
