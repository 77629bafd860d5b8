/*
 * Frame check hooks; Awake and Update have no body.
 */
namespace Games.Engine
{
    public class FrameCheck
    {
        public void Awake()
        {
        }

        public void Update()
        {
        }
    }
}
