/// <summary>
/// 场景加载：记录当前场景并在加载完成后打开该场景的界面
/// </summary>
public static class LoadingWindow
{
    /// <summary>
    /// 选角后第一次加载为真，此时加载图用选角界面挑好的 SelectRoleUILogic.FakeLoadingPath
    /// </summary>
    public static bool IsFirst = false;

    /// <summary>
    /// 最近一次加载使用的加载图
    /// </summary>
    public static string CurLoadingPath = "";

    /// <summary>
    /// Loads a scene: the running scene id becomes the scene's id. The login scene opens the login
    /// screen; any other scene runs the game's scene-load setup.
    /// </summary>
    public static void LoadScene(GameDefine_Globe.SCENE_DEFINE scene)
    {
        GameManager gm = GameManager.gameManager;
        if (IsFirst && !string.IsNullOrEmpty(SelectRoleUILogic.FakeLoadingPath))
        {
            CurLoadingPath = SelectRoleUILogic.FakeLoadingPath;
        }
        IsFirst = false;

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
