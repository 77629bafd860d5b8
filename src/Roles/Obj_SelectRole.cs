/// <summary>
/// Remembers the model, weapon and character a role model was built from. IsSame requires all three
/// to match and compares characters by CharGuid, with -1 standing for no character.
/// </summary>
public class Obj_SelectRole
{
    public int ModelId = -1;
    public int WeaponId = -1;
    public CharListUnit CharUnit;

    public void Init(int modelId, int weaponId, CharListUnit charUnit)
    {
        ModelId = modelId;
        WeaponId = weaponId;
        CharUnit = charUnit;
    }

    public bool IsSame(int modelId, int weaponId, CharListUnit charUnit)
    {
        long guid = charUnit != null ? charUnit.CharGuid : -1;
        long myGuid = CharUnit != null ? CharUnit.CharGuid : -1;
        return ModelId == modelId && WeaponId == weaponId && guid == myGuid;
    }
}
