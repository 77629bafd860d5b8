/*
 * Scene group point hooks; both methods have no body.
 */
namespace Shark
{
    public class GroupPointManager
    {
        public void InitSceneGroupPoints()
        {
        }

        public void ClearSceneGroupPoint()
        {
        }
    }
}
