namespace Games.LogicObj
{
    public class CharBaseAttr
    {
        // Row id in FB_RoleBaseAttr.
        public int RoleBaseID = -1;
    }
}
