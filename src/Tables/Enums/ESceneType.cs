namespace Shark
{
    /// <summary>
    /// Scene kinds (FB_SceneClass.Type). ESCENETYPE_ACTOR is compared with the running scene id:
    /// it is the id of the login and role-select scene (GameDefine_Globe.SCENE_DEFINE.SCENE_LOGIN).
    /// </summary>
    public enum ESceneType
    {
        ESCENETYPE_ACTOR = 1,
        ESCENETYPE_CopyScene = 2,
        ESCENETYPE_DakdomScene = 3,
    }
}
