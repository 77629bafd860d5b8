/*
 * Singleton that, on each late update, moves the main camera to the main player's position plus a
 * fixed offset scaled by CameraScale. It returns early until the scene camera and the player's
 * GameObject exist.
 */
using UnityEngine;
using Games.LogicObj;

namespace Games.Engine
{
    public class CameraLogic
    {
        private static CameraLogic m_Instance = new CameraLogic();

        public static CameraLogic Instance
        {
            get { return m_Instance; }
        }

        // Offset from the player at scale 1; GameManager.CameraScale stretches it.
        private static readonly Vector3 Offset = new Vector3(0, 6, -8);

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
            // Example: player at (10,0,5) with CameraScale 1.5 puts the camera at (10,9,-7).
            // Rotation is not touched.
            gm.ActiveScene.MainCamera.transform.position = mainPlayer.gameObject.transform.position + Offset * gm.CameraScale;
        }
    }
}
