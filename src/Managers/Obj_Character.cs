using UnityEngine;

namespace Games.LogicObj
{
    /// <summary>
    /// A character in the scene (player, other player, NPC): a logic object bound to its model
    /// object through ObjFactory (ObjFactory.Inst.AddComponent&lt;Obj_NPC&gt;(model)). ObjManager keeps
    /// them by server object id.
    /// </summary>
    public class Obj_Character
    {
        /// <summary>
        /// Server object id.
        /// </summary>
        public int ServerID = -1;

        public CharBaseAttr BaseAttr = new CharBaseAttr();

        /// <summary>
        /// Height of the name board above the model's feet.
        /// </summary>
        public float DeltaHeight = 2.0f;

        /// <summary>
        /// Mount ridden (-1 = none) and how much it lifts the name board.
        /// </summary>
        public int MountID = -1;
        public float MountNameBoardHeight = 0.0f;

        /// <summary>
        /// Whether flying, and how much flight lifts the name board.
        /// </summary>
        public bool IsFlying = false;
        public float FlyNameBoardHeight = 0.0f;

        /// <summary>
        /// The model object this character is bound to.
        /// </summary>
        public GameObject gameObject
        {
            get { return ObjFactory.Inst.GetGameObject(this); }
        }

        /// <summary>
        /// True once the model object is gone (or when never bound through ObjFactory).
        /// </summary>
        public bool IsDestroyed
        {
            get { return gameObject == null; }
        }

        public Transform ObjTransform
        {
            get
            {
                GameObject go = gameObject;
                return go != null ? go.transform : null;
            }
        }

        /// <summary>
        /// Extra name-board height while riding, 0 on foot.
        /// </summary>
        public float GetMountNameBoardHeight()
        {
            return MountID > 0 ? MountNameBoardHeight : 0.0f;
        }

        /// <summary>
        /// Extra name-board height while flying, 0 on the ground.
        /// </summary>
        public float GetFlyNameBoardHeight()
        {
            return IsFlying ? FlyNameBoardHeight : 0.0f;
        }
    }
}
