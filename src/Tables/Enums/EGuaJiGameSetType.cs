namespace Shark
{
    /// <summary>
    /// Idle-hang switches: bit indexes into mission data EMD_GuaJiGameSet.
    /// </summary>
    public enum EGuaJiGameSetType
    {
        AutoUseHpDrug = 0,
        AutoPickUp = 1,
        AutoRevive = 2,
    }
}
