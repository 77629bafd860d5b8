/// <summary>
/// Reset cycles of counted rewards (TimeCheckHelp.CheckRefreshTime).
/// </summary>
public enum ERefreshType
{
    Weekly = 1,
}
