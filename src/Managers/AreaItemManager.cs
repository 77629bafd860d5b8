/*
 * Scene area item hooks; neither method has a body, so calls change nothing.
 */
namespace Games.Item
{
    public class AreaItemManager
    {
        public void InitSceneAreaItem()
        {
        }

        public void ClearAreaItem()
        {
        }
    }
}
