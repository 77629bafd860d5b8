/// <summary>
/// ComponentBase subclass that adds no members of its own.
/// </summary>
public class CombineSmrMgr : ComponentBase
{
}
