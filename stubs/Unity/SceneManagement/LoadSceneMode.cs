// Stand-in for the Unity engine's UnityEngine.SceneManagement namespace (LoginUI imports it); holds its load-mode enum.
namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode
    {
        Single = 0,
        Additive = 1,
    }
}
