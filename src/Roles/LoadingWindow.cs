/// <summary>
/// Stores the requested scene on the game manager when there is one and logs it. It then shows the
/// login UI for the login scene, or otherwise tells the manager that the scene load has ended.
/// </summary>
public static class LoadingWindow
{
    public static bool IsFirst = false;

    public static void LoadScene(GameDefine_Globe.SCENE_DEFINE scene)
    {
        GameManager gm = GameManager.gameManager;
        if (gm != null)
        {
            gm.RunningScene = (int)scene;
        }
        LogModule.DebugLog("LoadScene " + scene);

        if (scene == GameDefine_Globe.SCENE_DEFINE.SCENE_LOGIN)
        {
            UIManager.ShowUI(UIType.LoginInterface);
        }
        else if (gm != null)
        {
            gm.OnSceneLoadEnd();
        }
    }
}
