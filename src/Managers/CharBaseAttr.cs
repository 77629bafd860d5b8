namespace Games.LogicObj
{
    /// <summary>
    /// Base attributes of a character in the scene (Obj_Character.BaseAttr).
    /// </summary>
    public class CharBaseAttr
    {
        /// <summary>
        /// Row id in FB_RoleBaseAttr.
        /// </summary>
        public int RoleBaseID = -1;

        public string RoleName = "";
    }
}
