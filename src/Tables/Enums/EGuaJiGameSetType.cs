/*
 * Three automatic option indexes, numbered from 0.
 */
namespace Shark
{
    public enum EGuaJiGameSetType
    {
        AutoUseHpDrug = 0,
        AutoPickUp = 1,
        AutoRevive = 2,
    }
}
