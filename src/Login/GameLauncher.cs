/*
 * Persistent bootstrap behaviour. On Awake it builds the shared helpers and singletons, loads
 * launch data and hooks gfx events. On Start it starts the hot-fix code and marks the login scene.
 * After that, each Unity callback is forwarded to delegates that the hot-fix side can assign on
 * UnityInvoke and UnityPlayerInvoke.
 */
using UnityEngine;

public class GameLauncher : MonoBehaviour
{
    public bool IsLoginShown;
    private UILabel m_Progress;

    private void Awake()
    {
        // The object survives scene loads, so the forwarded callbacks keep running across scenes.
        DontDestroyOnLoad(gameObject);
        UnityInvoke.Create(gameObject);
        UnityPlayerInvoke.Create();
        gameObject.AddComponent<StartCoroutineManager>();
        gameObject.AddComponent<AspectRatioController>();
        // Create replaces any existing bridge, so handlers registered on an earlier instance are
        // lost; the registrations below must come after it.
        GfxLogicBrige.Create();
        FlashStartUp.Load();
        WanStartUp.Load();
        QQGameWebSocket.Load();
        GfxLogicBrige.GfxEventManager.Register(GfxEventType.GsEnter, args => IsLoginShown = true);
        GfxLogicBrige.GfxEventManager.Register(GfxEventType.GsExit, args => IsLoginShown = false);
        // The main program's loading bar, driven by the hot-fix progress events.
        GameObject bar = new GameObject("Progress");
        bar.transform.parent = transform;
        m_Progress = bar.AddComponent<UILabel>();
        // args[0] must be a boxed float; it is capped at 1 and shown as a whole percent, e.g.
        // 0.456 shows "46%" and 1.2 shows "100%".
        GfxLogicBrige.GfxEventManager.Register(GfxEventType.HotfixDataDownload, args => m_Progress.text = string.Format("{0:0}%", System.Math.Min((float)args[0], 1f) * 100));
    }

    private void Start()
    {
        HotFixStart.Start();
        GameManager.gameManager.RunningScene = (int)GameDefine_Globe.SCENE_DEFINE.SCENE_LOGIN;
    }

    private void Update()
    {
        // Each hook is optional; unassigned delegates are skipped.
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
