/*
 * Color setup hook; InitColor has no body and changes nothing.
 */
namespace GameFramework
{
    public class ColorManager
    {
        public void InitColor()
        {
        }
    }
}
