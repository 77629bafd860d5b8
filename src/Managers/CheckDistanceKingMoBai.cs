/// <summary>
/// Distance checker whose Init and Update have no body.
/// </summary>
public class CheckDistanceKingMoBai
{
    public void Init()
    {
    }

    public void Update()
    {
    }
}
