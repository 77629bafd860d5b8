/*
 * Runs client start-up once the hot-fix code has loaded. Start wires the loader and joystick
 * delegates. Init then creates the camera effect and projector objects, builds the GameManager and
 * registers hot-fix protobuf types. The StartGame coroutine fetches the CDN config and reads data
 * tables on a worker thread. It requests the server and notice lists with up to three tries,
 * merges them into the tables, and then shows the login screen or, on the Wan360 path, runs
 * AutoLogin. AutoLogin connects to the server chosen by skey, calls BeginLoginServer to send the
 * login message, and waits for LoginSuccess to be set elsewhere.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Shark;
using System.Diagnostics;
using myUnitTask;
using System.Threading;
using System;
using Debug = UnityEngine.Debug;

/// <summary>
/// 热更新，启动类
/// </summary>
public class HotFixStart
{
    /// <summary>
    /// Reset to false at the start of AutoLogin and read by its polling loop; nothing in this class
    /// sets it to true.
    /// </summary>
    public static bool LoginSuccess = false;
    /// <summary>
    /// 自动登录游戏流程
    /// </summary>
    public static IEnumerator AutoLogin()
    {
        LoginSuccess = false;
        NetworkSystem.Instance.Reset();
        string skey = WanStartUp.Instance.skey;
        // In the editor, skey comes from the saved last server. With none saved (0 or less) it
        // defaults to S14 and saves 14; otherwise it becomes the saved number without the S
        // prefix, which the parse below accepts either way.
        if (EnvUtils.IsUnity_Editor())
        {
            if(PlayerPreferenceData.LastServer <= 0)
            {
                skey = "S14";
                PlayerPreferenceData.LastServer = int.Parse(skey.TrimStart('S'));
            }
            else
            {
                skey = PlayerPreferenceData.LastServer.ToString();
            }
        }
        // Without a key no connection is attempted, and the coroutine ends without showing a tip.
        if (string.IsNullOrEmpty(skey))
        {
            OutLog.Log(OutLog.LogType.TickTok, "SKEY:null");
            yield break;
        }

        int tmpskey;
        // Strips leading S characters, so S14 and 14 both parse to 14. A non-numeric key skips the
        // connect and falls through to the ten-second wait, which then fails.
        if (int.TryParse(skey.TrimStart('S'), out tmpskey))
        {
            // Looks the server up by row Id first, then falls back to the first row whose WorldId
            // matches.
            Tab_fwqlist server = DataInstance<Tab_fwqlist>.Instance.GetDataById(tmpskey);
            if (server == null)
            {
                foreach (Tab_fwqlist row in DataInstance<Tab_fwqlist>.Instance.ListData)
                {
                    if (row.WorldId == tmpskey)
                    {
                        server = row;
                        break;
                    }
                }
            }
            if (server == null)
            {
                OutLog.Log(OutLog.LogType.TickTok, string.Format("SKEY:[{0}]不存在",tmpskey));
            }
            else
            {
                NetworkSystem.Instance.ConnectServer(server.Ip, server.Port);
            }
        }

        // One stopwatch times both waits. It is restarted before the login wait, so time spent
        // connecting does not count against that limit.
        Stopwatch dog = new Stopwatch();
        dog.Start();
        // Waits at most ten seconds of elapsed time for the connection.
        while(!NetworkSystem.Instance.IsConnected && dog.Elapsed.TotalSeconds < 10)
        {
            yield return new WaitForEndOfFrame();
        }

        if(!NetworkSystem.Instance.IsConnected)
        {
            GfxLogicBrige.Instance.ShowTipsForScriptMain("连接服务器失败，，请检查网络后重启");
            yield break;
        }

        // BeginLoginServer checks NetWorkHelper's connection flag itself and sends nothing when it
        // is false.
        BeginLoginServer();
        dog.Restart();
        // Six times the connect limit, sixty seconds of elapsed time, polled once a second;
        // LoginSuccess must be set to true elsewhere to end the wait early.
        while(!LoginSuccess && dog.Elapsed.TotalSeconds < 60)
        {
            yield return new WaitForSeconds(1);
        }

        if(!LoginSuccess)
        {
            GfxLogicBrige.Instance.ShowTipsForScriptMain("登录服务器未得到回复，请检查网络后重启");
            yield break;
        }

    }

    /// <summary>
    /// Builds one Msg_CS_Ask_Login from the stored account data and sends it. The loop body runs at
    /// most once per call because it sets IsSendLogin to true before sending. When IsSendLogin is
    /// already true, or the helper reports no connection, nothing is sent.
    /// </summary>
    private static void BeginLoginServer()
    {
        string name = WanStartUp.Instance.uid;
        // In the editor, an account name is made from the current tick count the first time and
        // reused from LastAccount afterwards; on devices, the SDK uid always overwrites
        // LastAccount.
        if (EnvUtils.IsUnity_Editor())
        {
            if(string.IsNullOrEmpty( PlayerPreferenceData.LastAccount))
            {
                name = System.DateTime.Now.Ticks.ToString();
                PlayerPreferenceData.LastAccount = name;
            }
        }
        else
        {
            PlayerPreferenceData.LastAccount = name;
        }

        var loginInfo = GameManager.gameManager.LoginInfo;
        // The packet takes its account from this field, so the editor or SDK name chosen above is
        // the one sent.
        loginInfo.AccData.m_account = PlayerPreferenceData.LastAccount;
        var login = loginInfo.AccData;
        while (NetWorkHelper.Instance.IsConnected && !NetworkSystem.Instance.IsSendLogin)
        {
            ChanConnector.CustomizedEvent("LoginUI.Msg_CS_Ask_Login", "", "");
            Debug.Log("Msg_CS_Ask_Login .........");

            NetworkSystem.Instance.IsSendLogin = true;

            Msg_CS_Ask_Login pack = new Msg_CS_Ask_Login();

            pack.strAccount = loginInfo.AccData.m_account;
            pack.channelId = login.m_nIdChannel;
            pack.strSign = login.m_strSign;
            pack.sessionId = login.m_strSession;
            pack.token = login.m_strToken;
            pack.verifyUrl = login.m_strVerifyUrl;
            pack.channelData = login.m_strChannelData;
            pack.strGameId = login.m_strGameId;
            pack.strGameKey = login.m_strGameKey;
            pack.pf = login.m_pf;
            pack.pfKey = login.m_pfkey;
            pack.accessToken = login.m_accessToken;
            pack.isYSDK = ChanConnector.IsYSDKChannel();
            pack.ysdkLoginType = login.ysdkLoginType;
            //qq平台使用深度硬件指纹库生成唯一ID，通过IMEI字段传递给网关。其它平台为了兼容不升级客户端保持不变
            pack.IMEI = (EnvUtils.IsLyQQ() || EnvUtils.IsLyFlash() || EnvUtils.IsLyWan360()) ? SystemInfo.deviceUniqueIdentifier : GameManager.gameManager.LoginInfo.AccData.m_strUmid;
            pack.DeviceSN = GfxLogicBrige.Instance.DeviceSN;
            pack.IDFA = GfxLogicBrige.Instance.Idfa;
            pack.sdkUserId = ChanConnector.GetChannelId();

            pack.Umid = SystemInfo.deviceUniqueIdentifier;

            // Platform fields are fixed strings per runtime: Android sends deviceId 3 plus its ARM
            // type, iOS sends 4, and any other platform sends 5.
            if (Application.platform == RuntimePlatform.Android)
            {
                pack.strPlatform = "android";
                pack.deviceId = "3";
                pack.deviceName = "android device";
                pack.aosARMType = EnvUtils.IsIl2CPP_ARM64() ? (int)AosARMType.ARM64 : (int)AosARMType.ARM32;
            }
            else if (Application.platform == RuntimePlatform.IPhonePlayer)
            {
                pack.strPlatform = "iOS";
                pack.deviceId = "4";
                pack.deviceName = "iOS device";
            }
            else
            {
                pack.strPlatform = "other";
                pack.deviceId = "5";
                pack.deviceName = "other device";
            }
            pack.platformId = ChanConnector.GetPlatformEnName();
            pack.platformName = ChanConnector.GetPlatformCnName();
            pack.channelId2 = ChanConnector.GetChannelId();
            pack.channelName = ChanConnector.GetChannelName();
            pack.provinceId = "";
            pack.provinceName = "";
            pack.cityId = "";
            pack.cityName = "";
            pack.UnderAge = login.m_nUnderAge;
            pack.OAID = loginInfo.AccData.m_strOaid;

            pack.zxpi = login.m_CpdPi;
            pack.ustp = login.m_IsVisitor;

            // In the editor, the SDK user id and session are overwritten after the channel values
            // were set above.
            if (EnvUtils.IsUnity_Editor())
            {
                pack.sdkUserId = "0";
                pack.sessionId = "";
            }

            //唯一标识码
            if (EnvUtils.IsLyFlash())
            {
                pack.pargma1 = FlashStartUp.Instance.fcext;
                pack.pargma2 = FlashStartUp.Instance.source;
                // Falls back to a fixed gkey value when the Flash start-up has none.
                pack.pargma3 = !string.IsNullOrEmpty(FlashStartUp.Instance.gkey) ? FlashStartUp.Instance.gkey : "tgsw2";
                pack.pargma4 = FlashStartUp.Instance.callback_info;
            }

            NetworkSystem.Instance.SendMessage(pack);
        }
    }
    


    /// <summary>
    /// Init runs before StartGame is started, because StartGame reads GameManager.gameManager and
    /// the Update hooks that depend on what Init builds.
    /// </summary>
    static public void Start()
    {
        QKDot.Instance.RecordDot("HotFixCodeLoaded");
        //游戏启动，热更新登录

        JoyStickLogic._DragInSky = GfxEventHandler.OnJoyStickDragFly;
        JoyStickLogic._DragOnLand = GfxEventHandler.OnJoyStickDragMove;
        JoyStickLogic._DragStopNextSkill = GfxEventHandler.OnJoyStickDragStopNextSkill;

        UILoadTask._actExecute = ResourceLoadDel.OnLoadUI;
        CharModelLoadTask._actExecute = ResourceLoadDel.OnLoadModel;
        StoryAnimationLoadTask._actExecute = ResourceLoadDel.OnLoadStoryAnimation;
        SoundLoadtask._actExecute = ResourceLoadDel.OnLoadSound;

        HotFixStart hotfixStart = new HotFixStart();
        hotfixStart.Init();
        StartCoroutineManager.inst.StartCoroutine(hotfixStart.StartGame());





    }

    public void Init()
    {

        // Both prefabs load from Resources; the projector's ProjectorManager is handed to the new
        // GameManager before its Awake call.
        GameObject cameraEffect = GameObject.Instantiate(Resources.Load("Prefab/Logic/CameraEffectManager") as GameObject);
        GfxLogicBrige.Instance.CameraEffectManager = cameraEffect.GetComponent<CameraEffectManager>();
        Shader.DisableKeyword("ClipSelf");

        GfxLogicBrige.Instance.SetIsDynamicBone(true);

        GameObject projector = GameObject.Instantiate(Resources.Load("Prefab/Logic/Projector") as GameObject);
        ProjectorManager ProjectManager = projector.GetComponent<ProjectorManager>();

        GameManager gameManager = new GameManager();
        gameManager.SetProjectManager(ProjectManager);
        gameManager.Awake();


        UnityInvoke.Instance.ActOnApplicationQuit = GameManager.gameManager.OnApplicationQuit;
        UnityInvoke.Instance.ActOnApplicationPause = GameManager.gameManager.OnApplicationPause;

        // Protobuf registration comes last and does nothing outside hot-fix mode.
        InitProto();

    }

    public IEnumerator StartGame(bool isReTry=false)
    {

        // Progress starts at 0.3 and creeps toward 0.9 while waiting. Each UpdateProgress call
        // adds deltaTime × 0.01 × step. At 60 fps with step 5 that is about 0.00083 a frame, so
        // covering the full 0.6 takes roughly 720 frames, about twelve seconds. The value only
        // rises while below toProgress and is reported as both current and target.
        float curProgress = 0.3f;
        float toProgress = 0.9f;
        int step = 5;
        Action UpdateProgress = () =>
        {
            if (curProgress < toProgress)
            {
                curProgress += Time.deltaTime * 0.01f * step;
                SetUpdateTargetPorgress(curProgress, curProgress);
            }
        };

        // A retry from the server-list dialog skips this block, so CDN config, table loading and
        // manager set-up run only on the first pass.
        if (!isReTry)
        {
            ResourceManager.RegisterHanderForNoData();
            ChanConnector.CustomizedEvent("HotFixStart.StartGame_1", "", "");

            using (new OcWatchDog("GetHotfixCfgFromCDN"))
            {
                // Outside the editor, this waits with no time limit until the hot-fix config
                // reports that it is initialised.
                if (!EnvUtils.IsUnity_Editor())
                {
                    Singleton<HotfixCfgMgr>.Instance.GetHotfixCfgFromCDN();
                    while (!Singleton<HotfixCfgMgr>.Instance.IsInit())
                    {
                        UpdateProgress();
                        yield return new WaitForEndOfFrame();
                    }
                }
            }

            using (new OcWatchDog("LoadFBTable"))
            {
                // Tables load on a lowest-priority worker thread while this coroutine polls once a
                // frame. The wait ends only when the asset-bundle manager is idle and
                // IsFinishReadTables is set.
                Thread loadFBTableThread = new Thread(delegate ()
                {
                    ResourceManager.LoadFBTable();
                });
                loadFBTableThread.Priority = System.Threading.ThreadPriority.Lowest;
                loadFBTableThread.Start();
               
                while (GameManager.gameManager.ABManager.isCurrentLoading || !GameManager.IsFinishReadTables)
                {
                    UpdateProgress();
                    yield return new WaitForEndOfFrame();
                }
            }

            GameStatics.DeviceActivationMonitor(320);

            // Game set-up and the per-frame Update hooks are wired only after the tables have been
            // read.
            GameManager.gameManager.InitManagerScript();
            GameManager.gameManager.InitGame(UnityInvoke.Instance.gameObject);
            UnityInvoke.Instance.ActUpdate = GameManager.gameManager.UIUpdate;
            UnityInvoke.Instance.ActLateUpdate = GameManager.gameManager.LateUpdate;
            UnityPlayerInvoke.Instance.ActUpdate = GameManager.gameManager.ObjUpdate;
        }

        GfxLogicBrige.GfxEventManager.FireEvent(GfxEventType.GsExit);

        yield return new WaitForEndOfFrame();

        int nCount = 0;
        Debug.Log(string.Format("<color=orange>### fwqlist:{0} Notice:{1} maintain:{2}</color>", string.IsNullOrEmpty(GfxLogicBrige.Instance.TxtServerList), string.IsNullOrEmpty(GfxLogicBrige.Instance.TxtNoticeList), string.IsNullOrEmpty(GfxLogicBrige.Instance.TxtMaintainInfo)));

        // When the CDN is reachable, up to three requests are made one second apart until the
        // server list, notice list and maintenance text are all non-empty. An exception during a
        // request is logged and still counts as a try. If any of them is still empty, a dialog
        // offers a retry, which restarts this coroutine with isReTry true, or exits the game.
        if (UpdateUILogic.CanVisitCDN())
        {
            while (nCount < 3 && (string.IsNullOrEmpty(GfxLogicBrige.Instance.TxtServerList) || string.IsNullOrEmpty(GfxLogicBrige.Instance.TxtNoticeList) || string.IsNullOrEmpty(GfxLogicBrige.Instance.TxtMaintainInfo)))
            {
                nCount++;
                try
                {
                    UpdateUILogic.RequestConfig();
                    UpdateProgress();
                }
                catch (Exception e)
                {
                    Debug.LogError(string.Format("### {0} {1}", nCount, e));
                }
                yield return new WaitForSeconds(1);
            }

            if (string.IsNullOrEmpty(GfxLogicBrige.Instance.TxtServerList) ||
                string.IsNullOrEmpty(GfxLogicBrige.Instance.TxtNoticeList) || 
                string.IsNullOrEmpty(GfxLogicBrige.Instance.TxtMaintainInfo))
            {
                MessageBoxLogic.OpenOKCancelBox("区服列表载失败，是否重试?", "提示", delegate ()
                {
                    StartCoroutineManager.inst.StartCoroutine(StartGame(true));
                }, delegate ()
                {
                    ChanConnector.ExitGame();
                }
                , NGUIText.Alignment.Left);
                yield break;
            }
        }

        // Finishes the bar with target 1 and step 50. That adds about 0.0083 a frame at 60 fps, so
        // from 0.9 it reaches 1 in about twelve frames.
        toProgress = 1f;
        step = 50;
        while (curProgress < toProgress)
        {
            UpdateProgress();
            yield return new WaitForEndOfFrame();
        }


        // Label text lookups go to the string dictionary table; a missing id yields text such as
        // "42 not found".
        UILabelStrDicDataProvider.GetStrDictionFromHotFix = (id)=>{
            var tab = FB_StrDictionaryProvider.Instance.GetDataById(id);
            if (tab != null)
            {
                return tab.StrDictionary;
            }
            else
            {
                return string.Format("{0} not found",id);
            }
        };
        QKDot.Instance.RecordDot("ConfigReq");
        /*
         * 复写serverlist，允许省定义D复写表
         * 茄子助手等D椴擞檬，背後庑枰用硬Υ
         */
        OverWriteServerLst();

        // The Wan360 build logs in automatically. Every other build shows the login interface and
        // registers the quit dialog once it has opened.
        if (EnvUtils.IsLyWan360())
        {
            //强制走DWAN
            StartCoroutineManager.inst.StartCoroutine(AutoLogin());
        }
        else
        {
            Application.backgroundLoadingPriority = UnityEngine.ThreadPriority.BelowNormal;

            ChanConnector.CustomizedEvent("HotFixStart.BeginShowLoginUI", "", "");

            GameManager.Instance.PreLoadMgr.PreLoadUILoading();

            Debug.LogError("### 正在显示登录界面");
            UIManager.ShowUI(UIType.LoginInterface, delegate (bool b, object[] p)
            {
                ChanConnector.CustomizedEvent("HotFixStart.BeginShowLoginUI_True", "", "");

                GfxLogicBrige.GfxEventManager.FireEvent(GfxEventType.GsEnter);
                GameManager.gameManager.RegQuitFunction(delegate ()
                {
                    UIManager.ShowUI(QuitUILogic.UIId);
                });
            });
            if (EnvUtils.IsDEVELOPMENT_BUILD() || EnvUtils.IsUnity_Editor())
            {
                var task = new PrefabLoadTask("UI/MainUIControl/Top/UIFrame", (instGo, p1, p2, p3) =>
                {
                    instGo.transform.parent = UIManager.Instance().BaseUIRoot;
                    // Places the frame 40 units below the top of the root: with an active height
                    // of 720 it sits at y = 320.
                    instGo.transform.localPosition = new Vector3(0, UIRoot.list[0].activeHeight * 0.5f - 40);
                    instGo.transform.localScale = Vector3.one;
                }, UIManager.Instance().BaseUIRoot.gameObject);
                GameManager.gameManager.ABManager.AddLoadTask(task);
            }
        }
    }


    void SetUpdateTargetPorgress(float fCur, float fTo)
    {
        GfxLogicBrige.GfxEventManager.FireEvent(GfxEventType.HotfixDataDownload, fCur, fTo);
    }

    /// <summary>
    /// Replaces the server and notice tables with text fetched at start-up, then fills any gaps.
    /// Order matters: the secondary list is loaded into the server table only to copy its rows into
    /// SecServerList. After that, the main list, when present, clears and reloads the table. Each
    /// text is set to null after use, the secondary one only on success, so a second call finds
    /// nothing to reapply. An exception outside the inner handlers is logged and the remaining
    /// steps are skipped.
    /// </summary>
    private void OverWriteServerLst()
    {

        try
        {
            string overwriteTXT = GfxLogicBrige.Instance.TxtSecServerList;
            if (!string.IsNullOrEmpty(overwriteTXT))
            {
                
                try
                {
                    DataInstance<Tab_fwqlist>.Instance.GetData().Clear();
                    DataInstance<Tab_fwqlist>.Instance.Load(overwriteTXT);

                    IEnumerator<KeyValuePair<int, Tab_fwqlist>> etor = DataInstance<Tab_fwqlist>.Instance.GetData().GetEnumerator();
                    while (etor.MoveNext())
                    {
                        GameManager.Instance.LoginInfo.SecServerList.Add(etor.Current.Key, etor.Current.Value);
                    }
                    GfxLogicBrige.Instance.TxtSecServerList = null;
                    ChanConnector.GameServerListed("null","null", "succ");
                    ChanConnector.CustomizedEvent("HotFixStart.OverWriteServerLstTrue", "", "");
                }
                catch (Exception e)
                {
                    ChanConnector.CustomizedEvent("HotFixStart.OverWriteServerLstFalse", "", "");
                    ChanConnector.GameServerListed("null","null", "fail");
                    Debug.LogError(e.ToString() + " " + overwriteTXT);
                }

            }
            overwriteTXT = GfxLogicBrige.Instance.TxtServerList;
            if (!string.IsNullOrEmpty(overwriteTXT))
            {
                try
                {
                    DataInstance<Tab_fwqlist>.Instance.GetData().Clear();
                    DataInstance<Tab_fwqlist>.Instance.Load(overwriteTXT);
                }
                catch (Exception e)
                {
                    Debug.LogError(e.ToString() + " " + overwriteTXT);
                }
                GfxLogicBrige.Instance.TxtServerList = null;
            }

            // In the IsTiShen case, TCP is switched on when a server row with Id 888 exists; this
            // method never switches it off.
            if (GfxLogicBrige.Instance.IsTiShen)
            {
                if (DataInstance<Tab_fwqlist>.Instance.GetDataById(888) != null)
                {
                    GfxLogicBrige.Instance.UseTcp = true;
                }
                Debug.Log(string.Format("### UseTcp:{0}", GfxLogicBrige.Instance.UseTcp));
            }

            //修改scv中的配置时间小与CDN读取的时间，以CDN为准
            var cdSvrTime = Singleton<HotfixCfgMgr>.Instance.GetMainSvrTime();
            // A start time earlier than the CDN value is raised to it: a row at 1000 with a CDN
            // value of 1500 becomes 1500, while later times are kept. A missing or non-numeric CDN
            // value leaves every row unchanged.
            long cdValue = 0;
            if (!string.IsNullOrEmpty(cdSvrTime) && long.TryParse(cdSvrTime, out cdValue))
            {
                foreach (Tab_fwqlist data in DataInstance<Tab_fwqlist>.Instance.ListData)
                {
                    if (data.ServerStartTime < cdValue)
                    {
                        data.ServerStartTime = cdValue;
                    }
                }
            }

            overwriteTXT = GfxLogicBrige.Instance.TxtNoticeList;
            if (!string.IsNullOrEmpty(overwriteTXT))
            {
                DataInstance<Tab_gonggao>.Instance.GetData().Clear();
                DataInstance<Tab_gonggao>.Instance.Load(overwriteTXT);
                GfxLogicBrige.Instance.TxtNoticeList = null;
            }

            //突可哪切大区列表有效，不允n]出现od情r
            if (DataInstance<Tab_fwqlist>.Instance.ListData.Count <= 0)
            {
                // With no server rows at all, every row of the built-in FB_fwqlist table is copied
                // in field by field.
                List<Tab_fwqlist> datas = DataInstance<Tab_fwqlist>.Instance.ListData;
                List<FB_fwqlist> fdatas = FB_fwqlistProvider.Instance.ListData;
                for (int i = 0; i < fdatas.Count; i++)
                {
                    FB_fwqlist v = fdatas[i];
                    datas.Add(new Tab_fwqlist()
                    {
                        Id = v.Id,
                        IsTuiJian = v.IsTuiJian,
                        Port = v.Port,
                        Ip = v.Ip,
                        ServerName = v.ServerName,
                        ServerStartTime = v.ServerStartTime,
                        ServerState = v.ServerState,
                        Weight = v.Weight,
                        WorldId = v.WorldId
                    });
                }

            }

            if (DataInstance<Tab_gonggao>.Instance.ListData.Count <= 0)
            {
                // Notices get the same fallback from the built-in FB_gonggao table when none were
                // loaded.
                List<Tab_gonggao> datas = DataInstance<Tab_gonggao>.Instance.ListData;
                List<FB_gonggao> fdatas = FB_gonggaoProvider.Instance.ListData;
                foreach (FB_gonggao v in fdatas)
                {
                    datas.Add(new Tab_gonggao()
                    {
                        Content = v.Content,
                        ID = v.ID,
                        Name = v.Name,
                        RightTitle = v.RightTitle,
                        SignatureDate = v.SignatureDate,
                        SignatureName = v.SignatureName,
                        SignatureVisible = v.SignatureVisible
                    });
                }
            }
        }
        catch (Exception e)
        {
            Debug.LogError(e.ToString());
        }

    }

    /// <summary>
    /// Each loaded hot-fix type that carries ProtoContract is registered with PType. A type whose
    /// Name has no '/' is registered as "Shark." plus its short name, so Foo becomes Shark.Foo;
    /// other types keep their FullName. The app domain is reset afterwards, even when no type was
    /// registered.
    /// </summary>
    public void InitProto()
    {
        if (!EnvUtils.IsHotFix()) return;

        // 刷新一次proto注册信息
        System.Collections.Generic.List<System.Type> types = GfxLogicBrige.Instance.GetHotfixTypes();

        for (int i = 0; i < types.Count; ++i)
        {
            System.Type type = types[i];

            // 添加protobuf对象
            if (type.GetCustomAttributes(typeof(ProtoBuf.ProtoContractAttribute), false).Length > 0)
            {
                string name = type.FullName;
                if (type.Name.Contains("/") == false)
                {
                    name = "Shark." + type.Name;
                }
                ProtoBuf.PType.RegisterType(name, type);
            }
        }
        GfxLogicBrige.Instance.ResetAppDomin();
    }
}
