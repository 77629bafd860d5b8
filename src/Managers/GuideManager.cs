/*
 * Guide hook; InitGuide has no body and changes nothing.
 */
namespace GameFramework
{
    public class GuideManager
    {
        public void InitGuide()
        {
        }
    }
}
