/// <summary>
/// 试穿管理：选角和换装界面预览的发型、时装
/// </summary>
public class FittingManager
{
    /// <summary>
    /// 清除试穿：回到角色自己的外观 (-1 = 没有试穿)
    /// </summary>
    public void CleanUp()
    {
        if (GameManager.gameManager == null || GameManager.gameManager.PlayerDataPool == null)
        {
            return;
        }
        AvatarData avatar = GameManager.gameManager.PlayerDataPool.AvatarData;
        avatar.EquipHairId = -1;
        avatar.EquipClothId = -1;
    }
}
