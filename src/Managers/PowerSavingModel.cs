using UnityEngine;

namespace Games.Engine
{
    public class PowerSavingModel : MonoBehaviour
    {
        // Idle seconds before power saving starts (FB_SceneClass.WaitMoment); 0 = never.
        public float SceneWaitTime;
    }
}
