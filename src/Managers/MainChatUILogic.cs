// While its chat settings panel shows, the back key closes that panel first.
public class MainChatUILogic : ComponentBase
{
    public static bool IsShowingChatingSetPanel = false;
}
