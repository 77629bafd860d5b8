/*
 * NPC character type that adds nothing to Obj_Character.
 */
namespace Games.LogicObj
{
    public class Obj_NPC : Obj_Character
    {
    }
}
