using UnityEngine;

namespace Games.Scene
{
    /// <summary>
    /// The scene being played: its main camera and the roots of the model previews (own model
    /// and team models) that render into GameManager.FakeTexture.
    /// </summary>
    public class ActiveScene
    {
        public GameObject FakeObjRoot;
        public GameObject TeamFakeObjRoot;
        public Camera MainCamera;

        /// <summary>
        /// The scene's camera is taken once the scene has one.
        /// </summary>
        public void Update()
        {
            if (MainCamera == null)
            {
                MainCamera = Camera.main;
            }
        }

        /// <summary>
        /// Runs after the objects moved; nothing in the scene follows them here yet.
        /// </summary>
        public void LateUpdate()
        {
        }
    }
}
