/*
 * Scene-wide holders for the fake object roots and the main camera. Update keeps reading
 * Camera.main until a camera is found.
 */
using UnityEngine;

namespace Games.Scene
{
    public class ActiveScene
    {
        public GameObject FakeObjRoot;
        public GameObject TeamFakeObjRoot;
        public Camera MainCamera;

        public void Update()
        {
            if (MainCamera == null)
            {
                MainCamera = Camera.main;
            }
        }

        public void LateUpdate()
        {
        }
    }
}
