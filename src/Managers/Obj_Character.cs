/*
 * Base character data. Its GameObject is looked up through ObjFactory on every access rather than
 * stored, and both IsDestroyed and ObjTransform rely on that lookup.
 */
using UnityEngine;

namespace Games.LogicObj
{
    public class Obj_Character
    {
        public int ServerID = -1;
        public CharBaseAttr BaseAttr = new CharBaseAttr();
        public float DeltaHeight = 2.0f;
        public int MountID = -1;
        public float MountNameBoardHeight = 0.0f;
        public bool IsFlying = false;
        public float FlyNameBoardHeight = 0.0f;

        public GameObject gameObject
        {
            get { return ObjFactory.Inst.GetGameObject(this); }
        }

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

        public float GetMountNameBoardHeight()
        {
            // A MountID of 0 or below yields 0, so the mount board height applies only for
            // positive ids. The flying height below works the same way through IsFlying.
            return MountID > 0 ? MountNameBoardHeight : 0.0f;
        }

        public float GetFlyNameBoardHeight()
        {
            return IsFlying ? FlyNameBoardHeight : 0.0f;
        }
    }
}
