/// <summary>
/// Combines a model's skinned meshes into one; GameManager keeps the live ones in a list.
/// </summary>
public class CombineSmrMgr : ComponentBase
{
}
