/// <summary>
/// The main chat window's logic. While its chat settings panel shows, the back key closes
/// that panel first (GameManager.OnApplicationBackClick).
/// </summary>
public class MainChatUILogic : ComponentBase
{
    public static bool IsShowingChatingSetPanel = false;
}
