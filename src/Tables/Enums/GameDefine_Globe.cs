/// <summary>
/// Global game definitions: scene ids and scene kinds.
/// </summary>
public static class GameDefine_Globe
{
    /// <summary>
    /// Scene ids; the login scene is also the role-select scene (Shark.ESceneType.ESCENETYPE_ACTOR).
    /// </summary>
    public enum SCENE_DEFINE
    {
        SCENE_LOGIN = 1,
    }

    /// <summary>
    /// Scene kinds as FB_SceneClass.Type holds them (same values as Shark.ESceneType).
    /// </summary>
    public enum SCENE_TYPE
    {
        SCENETYPE_NORMAL = 0,
        SCENETYPE_COPYSCENE = 2,
    }
}
