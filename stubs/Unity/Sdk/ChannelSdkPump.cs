// Part of the channel sign-in SDK stand-in: the hidden object that hands the SDK's answers to the
// game once a frame, as the real SDK's messages arrive on the engine's main loop.
using UnityEngine;

namespace Sdk
{
    public class ChannelSdkPump : MonoBehaviour
    {
        private void Update()
        {
            ChannelSdk.Deliver();
        }
    }
}
