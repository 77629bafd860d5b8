/// <summary>
/// Refresh periods; the only one is weekly, valued 1.
/// </summary>
public enum ERefreshType
{
    Weekly = 1,
}
