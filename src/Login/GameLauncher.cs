using UnityEngine;

public class GameLauncher : MonoBehaviour
{
    public bool IsLoginShown;

    private void Awake()
    {
        DontDestroyOnLoad(gameObject);
        UnityInvoke.Create(gameObject);
        UnityPlayerInvoke.Create();
        gameObject.AddComponent<StartCoroutineManager>();
        gameObject.AddComponent<AspectRatioController>();
        GfxLogicBrige.Create();
        FlashStartUp.Load();
        WanStartUp.Load();
        QQGameWebSocket.Load();
        GfxLogicBrige.GfxEventManager.Register(GfxEventType.GsEnter, args => IsLoginShown = true);
        GfxLogicBrige.GfxEventManager.Register(GfxEventType.GsExit, args => IsLoginShown = false);
    }

    private void Start()
    {
        HotFixStart.Start();
        GameManager.gameManager.RunningScene = (int)GameDefine_Globe.SCENE_DEFINE.SCENE_LOGIN;
    }

    private void Update()
    {
        if (UnityInvoke.Instance.ActUpdate != null)
        {
            UnityInvoke.Instance.ActUpdate();
        }
        if (UnityPlayerInvoke.Instance.ActUpdate != null)
        {
            UnityPlayerInvoke.Instance.ActUpdate();
        }
    }

    private void LateUpdate()
    {
        if (UnityInvoke.Instance.ActLateUpdate != null)
        {
            UnityInvoke.Instance.ActLateUpdate();
        }
    }

    private void OnApplicationPause(bool paused)
    {
        if (UnityInvoke.Instance.ActOnApplicationPause != null)
        {
            UnityInvoke.Instance.ActOnApplicationPause(paused);
        }
    }

    private void OnApplicationQuit()
    {
        if (UnityInvoke.Instance.ActOnApplicationQuit != null)
        {
            UnityInvoke.Instance.ActOnApplicationQuit();
        }
    }
}
