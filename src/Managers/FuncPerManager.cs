/*
 * Function permission hook; InitFuncPerManager has no body.
 */
namespace GameFramework
{
    public class FuncPerManager
    {
        public void InitFuncPerManager()
        {
        }
    }
}
