/*
 * Group point whose board height offset is always 1.
 */
namespace Games.LogicObj
{
    public class Obj_GroupPoint
    {
        public float GetDeltaHeight()
        {
            return 1.0f;
        }
    }
}
