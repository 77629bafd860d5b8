namespace Games.LogicObj
{
    /// <summary>
    /// A non-player character; its name board uses its own height only.
    /// </summary>
    public class Obj_NPC : Obj_Character
    {
    }
}
