/// <summary>
/// Two action kinds: Worship is 1 and Despise is 2.
/// </summary>
public enum EKingMoBaiType
{
    Worship = 1,
    Despise = 2,
}
