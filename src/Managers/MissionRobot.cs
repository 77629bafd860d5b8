/*
 * Mission robot hooks; Start and FixedUpdate have no body.
 */
namespace GameFramework
{
    public class MissionRobot
    {
        public void Start()
        {
        }

        public void FixedUpdate()
        {
        }
    }
}
