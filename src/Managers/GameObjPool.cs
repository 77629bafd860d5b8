/*
 * Object pool hook whose Update has no body.
 */
namespace Games.Engine
{
    public class GameObjPool
    {
        public void Update()
        {
        }
    }
}
