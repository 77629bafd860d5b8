// -1: no hair or clothes being tried on.
public class AvatarData
{
    public int EquipHairId = -1;
    public int EquipClothId = -1;
}
