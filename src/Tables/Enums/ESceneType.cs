namespace Shark
{
    // ESCENETYPE_ACTOR is also the id of the login / role-select scene.
    public enum ESceneType
    {
        ESCENETYPE_ACTOR = 1,
        ESCENETYPE_CopyScene = 2,
        ESCENETYPE_DakdomScene = 3,
    }
}
