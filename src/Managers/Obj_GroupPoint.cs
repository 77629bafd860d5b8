using UnityEngine;

namespace Games.LogicObj
{
    /// <summary>
    /// A gathering point in the scene, bound to its object through ObjFactory.
    /// </summary>
    public class Obj_GroupPoint
    {
        /// <summary>
        /// Height of the point's name board.
        /// </summary>
        public float DeltaHeight = 1.0f;

        public GameObject gameObject
        {
            get { return ObjFactory.Inst.GetGameObject(this); }
        }

        public float GetDeltaHeight()
        {
            return DeltaHeight;
        }
    }
}
