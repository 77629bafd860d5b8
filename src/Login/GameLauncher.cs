using UnityEngine;

/// <summary>
/// The main program's start-up object: sets up the bridge objects the hot-fix code reaches,
/// starts it, and drives its frame hooks. The start-up progress the hot-fix code reports is kept
/// for the main program's loading bar.
/// </summary>
public class GameLauncher : MonoBehaviour
{
    public float Progress;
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
        GfxLogicBrige.GfxEventManager.Register(GfxEventType.HotfixDataDownload, OnProgress);
        GfxLogicBrige.GfxEventManager.Register(GfxEventType.GsEnter, args => IsLoginShown = true);
        GfxLogicBrige.GfxEventManager.Register(GfxEventType.GsExit, args => IsLoginShown = false);
    }

    private void Start()
    {
        HotFixStart.Start();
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

    private void OnProgress(object[] args)
    {
        if (args != null && args.Length > 0 && args[0] is float)
        {
            Progress = (float)args[0];
        }
    }
}
