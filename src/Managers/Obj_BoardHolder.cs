namespace Games.LogicObj
{
    /// <summary>
    /// A scene object that is not a character but shows a name board at a fixed height
    /// (star souls, war pets, ...).
    /// </summary>
    public class Obj_BoardHolder : ComponentBase
    {
        /// <summary>
        /// Height of the name board above the object's origin.
        /// </summary>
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
