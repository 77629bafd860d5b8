/// <summary>
/// 选角/创角场景里的角色模型：它代表的角色、创角配置和模型
/// </summary>
public class Obj_SelectRole
{
    public int SlotIndex = -1;
    public int CreatePlayerId = -1;
    public int ModelId = -1;
    public int WeaponId = -1;
    public bool IsBloodAwaken = false;
    public CharListUnit CharUnit;

    public void Init(int slotIndex, FB_CreatePlayer createPlayer, int modelId, int weaponId, CharListUnit charUnit, bool bBloodAwaken)
    {
        SlotIndex = slotIndex;
        CreatePlayerId = createPlayer != null ? createPlayer.ID : -1;
        ModelId = modelId;
        WeaponId = weaponId;
        CharUnit = charUnit;
        IsBloodAwaken = bBloodAwaken;
    }

    /// <summary>
    /// True when the cached model already shows this model and weapon for this role.
    /// </summary>
    public bool IsSame(int modelId, int weaponId, CharListUnit charUnit)
    {
        long guid = charUnit != null ? charUnit.CharGuid : -1;
        long myGuid = CharUnit != null ? CharUnit.CharGuid : -1;
        return ModelId == modelId && WeaponId == weaponId && guid == myGuid;
    }
}
