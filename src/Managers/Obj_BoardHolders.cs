/*
 * Four board holder subclasses that differ only in the fixed height offset each passes to the
 * base: 1.2, 1.4, 1.6 and 1.8.
 */
namespace Games.LogicObj
{
    public class Obj_StarSoul : Obj_BoardHolder
    {
        public Obj_StarSoul() : base(1.2f) { }
    }

    public class Obj_MaiDianStarSoul : Obj_BoardHolder
    {
        public Obj_MaiDianStarSoul() : base(1.4f) { }
    }

    public class Obj_WarPet : Obj_BoardHolder
    {
        public Obj_WarPet() : base(1.6f) { }
    }

    public class Obj_XingHun : Obj_BoardHolder
    {
        public Obj_XingHun() : base(1.8f) { }
    }
}
