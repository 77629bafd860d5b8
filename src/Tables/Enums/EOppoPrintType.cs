/// <summary>
/// Points reported to the oppo channel (BillingManager.OppoPrintPoint).
/// </summary>
public enum EOppoPrintType
{
    Type_GameActivate = 1,
}
