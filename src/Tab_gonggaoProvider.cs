/// <summary>
/// Data holder for Tab_gonggao rows that adds nothing to its DataInstance base.
/// </summary>
public class Tab_gonggaoProvider : DataInstance<Tab_gonggao>
{
}
