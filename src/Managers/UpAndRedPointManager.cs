/*
 * Red point update hook whose Update has no body.
 */
namespace GameFramework
{
    public class UpAndRedPointManager
    {
        public void Update()
        {
        }
    }
}
