/// <summary>
/// 外观数据：-1 表示没有试穿的发型或时装
/// </summary>
public class AvatarData
{
    public int EquipHairId = -1;
    public int EquipClothId = -1;
}
