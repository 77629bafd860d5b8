/// <summary>
/// CleanUp sets both try-on ids in the player's AvatarData back to -1. It does nothing while
/// GameManager or its data pool is missing.
/// </summary>
public class FittingManager
{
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
