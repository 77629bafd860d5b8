/// <summary>
/// Scene ids and scene types: the login scene id is 1, and the copy scene type is 2.
/// </summary>
public static class GameDefine_Globe
{
    public enum SCENE_DEFINE
    {
        SCENE_LOGIN = 1,
    }

    public enum SCENE_TYPE
    {
        SCENETYPE_NORMAL = 0,
        SCENETYPE_COPYSCENE = 2,
    }
}
