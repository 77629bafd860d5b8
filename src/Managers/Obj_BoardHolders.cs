namespace Games.LogicObj
{
    // Name-board objects bound as hot-fix components, by kind, each with its default board height.

    /// <summary>
    /// A star soul following its owner.
    /// </summary>
    public class Obj_StarSoul : Obj_BoardHolder
    {
        public Obj_StarSoul() : base(1.2f) { }
    }

    /// <summary>
    /// A star soul buried at a spot of the map.
    /// </summary>
    public class Obj_MaiDianStarSoul : Obj_BoardHolder
    {
        public Obj_MaiDianStarSoul() : base(1.4f) { }
    }

    /// <summary>
    /// A war pet following its owner.
    /// </summary>
    public class Obj_WarPet : Obj_BoardHolder
    {
        public Obj_WarPet() : base(1.6f) { }
    }

    /// <summary>
    /// A star spirit (xing hun) following its owner.
    /// </summary>
    public class Obj_XingHun : Obj_BoardHolder
    {
        public Obj_XingHun() : base(1.8f) { }
    }
}
