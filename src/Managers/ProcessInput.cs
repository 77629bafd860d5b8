/*
 * Input hooks; Update and ReleaseTouch have no body.
 */
namespace Games.Engine
{
    public class ProcessInput
    {
        public void Update()
        {
        }

        public void ReleaseTouch()
        {
        }
    }
}
