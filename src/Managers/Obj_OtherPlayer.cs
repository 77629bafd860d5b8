namespace Games.LogicObj
{
    /// <summary>
    /// Another player seen in the scene.
    /// </summary>
    public class Obj_OtherPlayer : Obj_Character
    {
    }
}
