/// <summary>
/// Kinds of worship of the king (GameManager.KingMoBaiEffect hands the value to the effect).
/// </summary>
public enum EKingMoBaiType
{
    Worship = 1,
    Despise = 2,
}
