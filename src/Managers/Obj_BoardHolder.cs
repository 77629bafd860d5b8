/*
 * ComponentBase that stores a fixed height offset given at construction and returns it on request.
 */
namespace Games.LogicObj
{
    public class Obj_BoardHolder : ComponentBase
    {
        public float DeltaHeight;

        public Obj_BoardHolder(float deltaHeight)
        {
            DeltaHeight = deltaHeight;
        }

        public float GetDeltaHeight()
        {
            return DeltaHeight;
        }
    }
}
