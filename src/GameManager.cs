/*
 * Acts as the client-wide hub for the game's managers and its frame loop. Awake publishes the
 * single instance, builds the UI manager and the feature managers, data pools and collections, and
 * then calls Start. InitGame must follow: it adds the sound manager, auto search, mission robot,
 * key handling, power saving, the frame check, network init and the NPC and other-player roots.
 * The host then drives UIUpdate, ObjUpdate and LateUpdate each frame, and each one ticks its
 * subsystems in a fixed order and skips any whose UnityPlayerInvoke switch is off. Reset swaps in
 * fresh per-account managers, and BackToLogin uses it to tear the session down before loading the
 * login scene.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using Shark;
using Games.GlobeDefine;
using Games.Item;
using Games.LogicObj;
using Games.Scene;
using Games.Engine;
using u3dEngine;
using GameFramework;
using FB;
using hotfix.FB;
using hotfix;
using UnityEngine.Rendering;
using hotfix.GlobeDefine;


/// <summary>
/// 安装游戏
/// </summary>
public class GameManager
{
    public delegate void InitDataFinishDelegate();

    public delegate void LoadRawDataFinishDelegate(byte[] bytes);

    /// <summary>
    /// Static and set outside this class. UIUpdate ticks the red-point manager only once this is
    /// true, so red-point updates wait until it is raised, even when their switch is on.
    /// </summary>
    public static bool IsFinishReadTables = false;
    public static bool IsDelayProcessMsg = false;

	/// <summary>
	/// Assigned as the very first step of Awake. Both Instance and gameManager return this field,
	/// so they stay null until Awake has run.
	/// </summary>
	private static GameManager m_sInstance = null;
    private bool m_bOnLineState = true;

    public float m_NPCRefreshTime = 0.05f;

    /// <summary>
    /// Starts at 1.4, and PlayerStateChange restores that same value, so every player state change
    /// undoes any zoom set through CameraScale.
    /// </summary>
    private float m_CameraScale = 1.4f;
    private bool m_bShowShadowProjector = true;
    private SceneLogic  m_SceneLogic;
    private bool m_bShowMainPlayerServerTrace = false;

    private float _ButtonSoundVolume = 1.0f;

    public static UnityEngine.Shader m_ShaderForStealth = null;
    public bool m_bChangeMeshData = true;

    public bool IsFisrtEnterGame = true;

    private bool IsSendHouTaiMessage = false;

    private Games.Scene.ActiveScene m_ActiveScene;
    public Shark.MissionManager MissionManager;
    private FriendManager m_FriendManager;
    private GuildManager m_GuildManager;
    private QuestionManager m_QuestionManager;
    private MailManager m_MailManager;
    public TeamManager m_TeamManager;
    private AuctionManager m_AuctionManger;
    public EquipSetStoneManager m_EquioSetStoneManger;
    public EquipFusionManager m_EquipFusionManager;
    private FuncPerManager m_FuncPerManager;
    private AnalyzeManager m_AnalyzeManager;
    private MarryManager m_MarryManager;
    private ColorManager m_ColorManager;
    public UpAndRedPointManager m_UpAndRedPointManager;
    private FuncEventManager m_FuncEventManager;
    private RankManager m_RankManager;
    public  SoundManager    m_SoundManager;
    private CameraEffectManager m_CameraEffectManager;
    private ProjectorManager m_ProjectorManager;
    /// <summary>
    /// Resolution scale that setDesignContentScale last applied on Android. Because it starts at
    /// 1.0, a first call with the VeryHigh setting finds nothing to change and leaves the
    /// resolution alone.
    /// </summary>
    private float m_fScale = 1.0f;
    private GuideManager  m_GuideManager;
    private ChatManager m_ChatManager;
    private MessageTipManager m_MessageTipManager;
    public GameSettingManager m_GameSettingManager;
    private Shark.GroupPointManager m_GroupPointsManager;
    private AreaItemManager m_AreaItemManager;
    public PlayerData PlayerDataPool;
    private WeatherManager m_WeatherManager;
    public OtherPlayerData m_OtherPlayerData;
    public OfflinePlayerData m_OfflinePlayerData;
    private AutoSearch m_AutoSearch;
    private PowerSavingModel m_PowerSavingModel;
    private MissionRobot m_MissionRobot;
    private PhysicHelper m_PhysicHelper;
    private NavHelper m_NavHelper;
    private SceneHelper m_SceneHelper;
    private FrameCheck m_frameCheck;
    private UIManager _UIManager;
    private ProcessInput _processInput;
    /// <summary>
    /// Backing field of RunningScene. Writing it directly skips the setter's bridge update and
    /// power-saving wait-time refresh, and the field is public, so both routes are possible.
    /// </summary>
    public int m_RunningScene = 0;
    public FB_SceneClass m_RunningSceneClass;
    /// <summary>
    /// 是否是低端Android手机
    /// </summary>
    public bool IsLowAndroid = false;
	/// <summary>
	/// 是否是低端IOS手机
	/// </summary>
	public bool IsLowIOS = false;
	private XingYuRacingManager  m_racingManager;

    /// <summary>
    /// 是否登录状态
    /// </summary>
    public bool OnLineState { get { return m_bOnLineState; } set { m_bOnLineState = value; } }

    public bool IsAutoCreateRole
    {
        get;
        set;
    }

    //白名单
    public List<int> m_WhiteList = null;

    //黑名单
    public List<int> m_BlackList;

    /// <summary>
    /// Role base ids whose NPC sound has already played. SetNPCSoundPlayed keeps each id at most
    /// once, and PlayerStateChange empties the list.
    /// </summary>
    private List<int> m_NPCSoundPlayedList = null;

    /// <summary>
    /// Components that ComponentsUpdate ticks in every ObjUpdate. Awake creates the list, and
    /// AddComponentBase and RemoveComponentBase use it without a null check, so Awake must come
    /// first.
    /// </summary>
    private List<ComponentBase> m_Components = null;

    public List<MeshControlHelper> m_MeshCtrHelpers = null;

    /// <summary>
    /// CombineSmrMgr instances that are tracked so that entries whose game object is gone can be
    /// purged. See CheckCombineSmrMgrList.
    /// </summary>
    private List<CombineSmrMgr> m_CombineSmrMgrList = null;

    public bool m_bIsOpenMainChatUI = false;

    public float RebateRate = 0;

    public string BatchSubVersion
    {
        // Read live from the bridge on every access and not cached here.
        get { return GfxLogicBrige.Instance.m_BatchSubVersion; }
    }

    public bool IsAutoCombat = false;

    /// <summary>
    /// 登录信息 常用信息存储在此
    /// </summary>
    public LoginData m_LoginData = null;

    /// <summary>
    /// Taken from the bridge in Awake rather than created here, so this class shares the same
    /// asset-bundle manager as the bridge.
    /// </summary>
    private AssetBundleManager m_ABManager = null;
    private PreLoadManager m_PreLoadManager = null;

    private CheckDistanceKingMoBai _MobaiCheck = null;

    public WuHunCheckDistance WuhunCheck = null;

    /// <summary>
    /// 命运管理器
    /// </summary>
    public DestinyManager TheDestinyManager = null;

    /// <summary>
    /// 神王殿管理器
    /// </summary>
    public ShenWangDianManager ShenWangDianManager = null;

    /// <summary>
    /// 战甲
    /// </summary>
    public ZhanJiaManager ZhanJiaManager = null;

    /// <summary>
    /// 武魂管理器
    /// </summary>
    public SoulPowerManager SoulPowerManager = null;



    /// <summary>
    /// 7星管理器
    /// </summary>
    private SevenStarData m_SevenStarData = null;

    /// <summary>
    /// 新技能管理器
    /// </summary>
    public NewSkillSceneManager NewSkillManager = null;

    public bool IsInCopyScene = false;
    public long CopySceneStartTime = 0;
    public bool IsCopySceneEnd = false;
    public bool IsUpdateBatteryStateNow = false;
    public bool IsSwitchAccountByUserCenter = false;
    public static bool FirstVipInvestRedPoint = false;

    public RenderTexture FakeTexture = null;
    public Texture m_CacheFirstLightmap = null;
    public Texture m_CacheSecondLightmap = null;

    public static GameObject NpcRootPrefab = null;
    public static GameObject OtherPlayerRootPrefab = null;
    public static bool IsShowMain = true;
    public static int TipFrameCount = -1;
    public static bool PeiShiOpRedPoint = false;

    private PillarLogicHelper m_PillarLogicHelper = null;

    private List<DymaticSceneEffect> m_CacheSceneEffectList = null;
    /// <summary>
    /// FIFO of monster ids for dynamic scene effects. Reset clears it in place, so it must already
    /// exist from Awake.
    /// </summary>
    private Queue<int> m_DymaticEffectMonsterIds = null;
    /// <summary>
    /// Awake and Reset set this to -1.
    /// </summary>
    private int m_DymaticEffectBossId;
    private Dictionary<int, Transform> m_DymaticEffectModels = null;

    private KeyEvent m_KeyEvent = null;

    /// <summary>
    /// Device resolution that setDesignContentScale captures once. A height of zero means it has
    /// not been read yet. Every later scale is worked out from these values, not from the
    /// resolution already scaled down.
    /// </summary>
    private int m_OriginalWidth = 0;
    private int m_OriginalHeight = 0;

    /// <summary>
    /// Time.time deadlines for the delayed red-point refreshes. Any value not above 0 (Awake leaves
    /// -1) means no refresh is pending.
    /// </summary>
    private float m_fDelayOnItemDel = -1.0f;
    private float m_fDelayOnItemAdd = -1.0f;

    /// <summary>
    /// Always returns false, and so do the two properties that follow.
    /// </summary>
    public bool IsDownLoadFirstZip
    {
        get
        {
          return false;
        }
    }

    public bool IsDownLoadSecondZip
    {
        get
        {
           return false;
        }
    }

    public bool IsDownLoadThirdZip
    {
        get
        {
         return false;
        }
    }

    private int m_SelectRoleNum = 0;

    public bool StarSoulSoul
    {
        get;
        set;
    }

    public bool StarSoulMySoul
    {
        get;
        set;
    }

    public PillarLogicHelper PillarLogicHelper
    {
        get { return m_PillarLogicHelper; }
    }

    /// <summary>
    /// Reuses the helper if one already exists and runs Init again with the new objects.
    /// RemovePillarLogicHelper only drops the reference, so the next call builds a fresh one.
    /// </summary>
    public void CreatePillarLogicHelper(GameObject effect1, GameObject effect2, GameObject effect3, GameObject aniObj, GameObject selfObj, GameObject targetObj)
    {
        if (m_PillarLogicHelper == null)
        {
            m_PillarLogicHelper = new PillarLogicHelper();
        }
        m_PillarLogicHelper.Init(effect1, effect2, effect3, aniObj, selfObj, targetObj);
    }

    public void RemovePillarLogicHelper()
    {
        m_PillarLogicHelper = null;
    }

    public List<DymaticSceneEffect> CacheSceneEffectList
    {
        get { return m_CacheSceneEffectList; }
    }

    public Queue<int> DymaticEffectMonsterIds
    {
        get { return m_DymaticEffectMonsterIds; }
        set { m_DymaticEffectMonsterIds = value; }
    }

    public int DymaticEffectBossId
    {
        get { return m_DymaticEffectBossId; }
        set { m_DymaticEffectBossId = value; }
    }

    public Dictionary<int, Transform> DymaticEffectModels
    {
        get { return m_DymaticEffectModels; }
    }

    /// <summary>
    /// Returns null both when the dictionary is missing and when the key is not in it, so callers
    /// cannot tell the two cases apart.
    /// </summary>
    public Transform GetDymaticEffectModels(int nKey)
    {
        Transform model = null;
        if (m_DymaticEffectModels != null && m_DymaticEffectModels.TryGetValue(nKey, out model))
        {
            return model;
        }
        return null;
    }

    /// <summary>
    /// Adds the entry or overwrites it, and creates the dictionary on first use. A null model is
    /// stored as given, and GetDymaticEffectModels then returns null for that key.
    /// </summary>
    public void SetDymaticEffectModels(int nKey, Transform model)
    {
        if (m_DymaticEffectModels == null)
        {
            m_DymaticEffectModels = new Dictionary<int, Transform>();
        }
        if (!m_DymaticEffectModels.ContainsKey(nKey))
        {
            m_DymaticEffectModels.Add(nKey, model);
            return;
        }
        m_DymaticEffectModels[nKey] = model;
    }

    /// <summary>
    /// 选角界面 测试代码
    /// </summary>
    public int SelectRoleNum
    {
        get
        {
            return m_SelectRoleNum;
        }
        set
        {
            m_SelectRoleNum = value;
        }
    }

    /// <summary>
    /// 场景逻辑
    /// </summary>
    public SceneLogic SceneLogic
    {
        get { return m_SceneLogic; }
        set { m_SceneLogic = value; }
    }

    /// <summary>
    /// 是否收集服务器信息
    /// </summary>
    public bool ShowMainPlayerServerTrace
    {
        get { return m_bShowMainPlayerServerTrace; }
        set { m_bShowMainPlayerServerTrace = value; }
    }

    public float ButtonSoundVolume
    {
        get
        {
            return _ButtonSoundVolume;
        }
        set
        {
            _ButtonSoundVolume = value;
            // Also mirrors the value to the bridge, so setting it through this property keeps both
            // sides the same.
            GfxLogicBrige.Instance.ButtonSoundVolume = value;
        }
    }

    public bool BuyLadderCountCommit
    {
        get;
        set;
    }

    public bool IsLadderMatch
    {
        get;
        set;
    }

    public Games.Scene.ActiveScene ActiveScene
    {
        get { return m_ActiveScene; }
        set { m_ActiveScene = value; }
    }
    public FriendManager FriendManager
    {
        get { return m_FriendManager; }
    }
    public GuildManager GuildManager
    {
        get { return m_GuildManager; }
    }
    public MailManager MailManager
    {
        get { return m_MailManager; }
    }
    public TeamManager TeamManager
    {
        get { return m_TeamManager; }
    }
    public AuctionManager AuctionManager
    {
        get { return m_AuctionManger; }
    }
    public EquipSetStoneManager EquipSetStoneManager
    {
        get { return m_EquioSetStoneManger; }
    }
    public EquipFusionManager EquipFusionManager
    {
        get { return m_EquipFusionManager; }
    }
    public XingYuRacingManager XingYuRacingManager
    {
        get
        {
            return m_racingManager;
        }
    }
    public QuestionManager QuestionManagers
    {
        get { return m_QuestionManager; }
    }
    public MarryManager MarryManager
    {
        get { return m_MarryManager; }
    }
    public FuncPerManager FuncPerManager
    {
        get { return m_FuncPerManager; }
    }
    public AnalyzeManager AnalyzeManager
    {
        get { return m_AnalyzeManager; }
    }
    public ColorManager ColorManager
    {
        get { return m_ColorManager; }
    }
    public UpAndRedPointManager UpAndRedPointManager
    {
        get { return m_UpAndRedPointManager; }
    }
    public FuncEventManager FuncEventManager
    {
        get { return m_FuncEventManager; }
    }
    public RankManager RankManager
    {
        get{ return m_RankManager; }
    }

    public bool IsSDKOnSwitchUserWhileLoading
    {
        get;
        set;
    }

    public bool JingXiXianGouPanel
    {
        get;
        set;
    }
    public bool TaiGuYiBaoPanel
    {
        get;
        set;
    }

    /// <summary>
    /// Reads the saved player preference on every access and has no setter.
    /// </summary>
    public bool GoToAutoCombatSwitch
    {
        get
        {
            return PlayerPreferenceData.AutoCombatWhenAFK;
        }
    }

    public SoundManager SoundManager
    {
        get
        {
            return m_SoundManager;
        }
        set
        {
            m_SoundManager = value;
        }
    }

    public bool IsZhuHunFirst
    {
        get;
        set;
    }

    public ProjectorManager ProjectorManager
    {
        get
        {
            return m_ProjectorManager;
        }
        set
        {
            m_ProjectorManager = value;
        }
    }
    public GuideManager GuideManager
    {
        get
        {
            return m_GuideManager;
        }
    }

    public ChatManager ChatManager
    {
        get
        {
            return m_ChatManager;
        }
    }

    public MessageTipManager MessagtTipManager
    {
        get { return m_MessageTipManager; }
    }

    public GameSettingManager GameSettingManager
    {
        get { return m_GameSettingManager; }
    }

    public Shark.GroupPointManager GroupPointsManager
    {
        get { return m_GroupPointsManager; }
    }

    public AreaItemManager AreaItemManager
    {
        get { return m_AreaItemManager; }
    }

    public AssetBundleManager ABManager
    {
        get { return m_ABManager; }
    }

    public PreLoadManager PreLoadMgr
    {
        get { return m_PreLoadManager; }
    }

    public OtherPlayerData OtherPlayerData
    {
        get { return m_OtherPlayerData; }
        set { m_OtherPlayerData = value; }
    }

    public OfflinePlayerData OfflinePlayerData
    {
        get { return m_OfflinePlayerData; }
        set { m_OfflinePlayerData = value; }
    }

    public AutoSearch AutoSearch
    {
        get { return m_AutoSearch; }
        set { m_AutoSearch = value; }
    }

    public MissionRobot MissionRobot
    {
        get { return m_MissionRobot; }
    }

    public SevenStarData SevenStarData
    {
        get { return m_SevenStarData; }
    }

    public int RunningScene
    {
        get
        {
            return m_RunningScene;
        }
        set
        {
            // Only an actual change sends the id to the bridge. Once InitGame has created the
            // power-saving model, a change also reloads its wait time from the scene table row; a
            // missing row leaves the old wait time in place. The field itself is written in every
            // case.
            if(m_RunningScene != value)
            {
                GfxLogicBrige.Instance.CurSceneId = value;
                if (m_PowerSavingModel != null)
                {
                    m_RunningSceneClass = FB_SceneClassProvider.Instance.GetDataById(value);
                    if (m_RunningSceneClass != null)
                    {
                        m_PowerSavingModel.SceneWaitTime = m_RunningSceneClass.WaitMoment;
                    }
                }
            }
            m_RunningScene = value;
        }
    }

    public float CameraScale
    {
        get { return m_CameraScale; }
        set { m_CameraScale = value; }
    }

    public bool ShowShadowProjector
    {
        get { return m_bShowShadowProjector; }
        set { m_bShowShadowProjector = value; }
    }
    public LoginData LoginInfo
    {
        get
        {
            return m_LoginData;
        }
    }

    /// <summary>
    /// Returns the same instance as Instance.
    /// </summary>
    public static GameManager gameManager
    {
        get { return m_sInstance; }
    }

    public static GameManager Instance
    {
        get
        {
            return m_sInstance;
        }
    }

    /// <summary>
    /// Does a linear search. Returns false when the list is missing, which only happens before
    /// Awake.
    /// </summary>
    public bool IsNPCSoundPlayed(int nRoleBaseID)
    {
        if (m_NPCSoundPlayedList != null && m_NPCSoundPlayedList.Contains(nRoleBaseID))
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// Ignores duplicates, so the list acts as a set. Does nothing when the list is missing.
    /// </summary>
    public void SetNPCSoundPlayed(int nRoleBaseID)
    {
        if (m_NPCSoundPlayedList != null && !m_NPCSoundPlayedList.Contains(nRoleBaseID))
        {
            m_NPCSoundPlayedList.Add(nRoleBaseID);
        }
    }
    public void ClearNPCSoundPlayedList()
    {
        if (m_NPCSoundPlayedList != null)
        {
            m_NPCSoundPlayedList.Clear();
        }
    }
    public PowerSavingModel PowerSavingModel
    {
        get { return m_PowerSavingModel; }
    }

    private ServerConfig m_ServerConfig = null;
    public ServerConfig ServerCfg
    {
        get { return m_ServerConfig; }
    }

    public PhysicHelper PhysicHelper
    {
        get { return m_PhysicHelper; }
    }

    public NavHelper NavHelper
    {
        get { return m_NavHelper; }
    }

    public SceneHelper SceneHelper
    {
        get { return m_SceneHelper; }
    }

    public KeyEvent KeyEvent
    {
        get { return m_KeyEvent; }
    }

    /// <summary>
    /// Must run once before any other member is used. It publishes the instance, then builds the
    /// UI, the preloader, the managers, the data pools and the collections that the update methods,
    /// Reset and the helpers rely on.
    /// </summary>
    public void Awake()
    {
        // Set first, so Instance is already non-null while the objects below are being
        // constructed.
        m_sInstance = this;

        _UIManager = new UIManager();
        _UIManager.Awake();
        m_PreLoadManager = new PreLoadManager();

        m_ABManager = GfxLogicBrige.Instance.ABManager;
        m_CameraEffectManager = GfxLogicBrige.Instance.CameraEffectManager;

        // In the editor, asset-bundle mode is turned off unless the editor AB-mode switch reports
        // it on. Builds outside the editor leave the manager's setting as it is.
        if (EnvUtils.IsUnity_Editor())
        {
            if (!EnvUtils.IsEDITOR_ABMOD())
            {
                m_ABManager.IsABMod = false;
            }
        }

        m_LoginData = new LoginData();
        m_ActiveScene = new Games.Scene.ActiveScene();
        MissionManager = new Shark.MissionManager();
        m_FriendManager = new FriendManager();
        m_GuildManager = new GuildManager();
        m_MailManager = new MailManager();
        m_AuctionManger = new AuctionManager();
        m_EquioSetStoneManger = new EquipSetStoneManager();
        m_EquipFusionManager = new EquipFusionManager();
        m_QuestionManager = new QuestionManager();
        m_MarryManager = new MarryManager();
        m_FuncPerManager = new FuncPerManager();
        m_AnalyzeManager = new AnalyzeManager();
        m_ColorManager = new ColorManager();
        m_UpAndRedPointManager = new UpAndRedPointManager();
        m_RankManager = new RankManager();
        m_TeamManager = new TeamManager();
        m_GuideManager = new GuideManager();
        m_ChatManager = new ChatManager();
        m_MessageTipManager = new MessageTipManager();
        m_FuncEventManager = new FuncEventManager();
        m_GameSettingManager = new GameSettingManager();
        m_GroupPointsManager = new Shark.GroupPointManager();
        m_AreaItemManager = new AreaItemManager();
        PlayerDataPool = new PlayerData();
        m_OtherPlayerData = new OtherPlayerData();
        m_OtherPlayerData.CleanUp();
        m_OfflinePlayerData = new OfflinePlayerData();
        m_NPCSoundPlayedList = new List<int>();
        m_CacheSceneEffectList = new List<DymaticSceneEffect>();
        m_DymaticEffectMonsterIds = new Queue<int>();
        m_racingManager = new XingYuRacingManager();
        // -1 marks that no boss is set for dynamic scene effects. Reset restores the same value.
        m_DymaticEffectBossId = -1;
        m_DymaticEffectModels = new Dictionary<int, Transform>();
        m_WeatherManager = new WeatherManager();
        m_PhysicHelper = new PhysicHelper();
        m_NavHelper = new NavHelper();
        m_SceneHelper = new SceneHelper();
        IsZhuHunFirst = true;

        m_ServerConfig = new ServerConfig();

        _processInput = new ProcessInput();
        SpeechRecogConnector.initSDK(false);
        GlobalVariables.Instance.IsClient = true;

        m_Components = new List<ComponentBase>();
        m_MeshCtrHelpers = new List<MeshControlHelper>();
        m_CombineSmrMgrList = new List<CombineSmrMgr>();
        PlayerPreferenceData.Init();
        TheDestinyManager = new DestinyManager();
        ShenWangDianManager = new ShenWangDianManager();
        ZhanJiaManager = new ZhanJiaManager();
        m_SevenStarData = new SevenStarData();
        SoulPowerManager = new SoulPowerManager();

        NewSkillManager = new NewSkillSceneManager();

        // Goes through the property rather than the field, so the bridge gets the starting volume
        // too.
        ButtonSoundVolume = 1.0f;

        // Stops the screen from dimming or sleeping while the game runs.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        Input.imeCompositionMode = IMECompositionMode.On;
        UIAnchor.checkExternScreenNotLimit = Utils.IsExternScreenNotLimit;
        // Applies the Android resolution scale and sizes the shared render texture from the saved
        // setting. Both happen before Start, so the low-end iOS check runs after them.
        setDesignContentScale();
        ResetRenderTexture(PlayerPreferenceData.SettingTexture);

        // Start is called by hand here, at the end of Awake. It marks low-end iOS devices and
        // turns off the shadow projector on them.
        Start();
    }
    /// <summary>
    /// Rebuilds the per-account state. Most feature managers, the player data pools and the
    /// scene-effect list are replaced with new objects. Pieces made for the scene or in InitGame,
    /// such as group points, area items, weather, the physics, navigation and scene helpers, sound,
    /// auto search and the mission robot, are kept. Any code still holding an old manager keeps
    /// that old object. AutoSearch is touched below, so InitGame must already have run.
    /// </summary>
    public void Reset()
    {
        m_ActiveScene = new Games.Scene.ActiveScene();
        MissionManager = new Shark.MissionManager();
        m_FriendManager = new FriendManager();
        m_GuildManager = new GuildManager();
        m_MailManager = new MailManager();
        m_AuctionManger = new AuctionManager();
        m_MarryManager = new MarryManager();
        m_EquioSetStoneManger = new EquipSetStoneManager();
        m_EquipFusionManager = new EquipFusionManager();
        m_FuncPerManager = new FuncPerManager();
        m_ColorManager = new ColorManager();
        m_UpAndRedPointManager = new UpAndRedPointManager();
        m_RankManager = new RankManager();
        m_TeamManager = new TeamManager();
        m_GuideManager = new GuideManager();
        m_ChatManager = new ChatManager();
        m_MessageTipManager = new MessageTipManager();
        m_FuncEventManager = new FuncEventManager();
        m_GameSettingManager = new GameSettingManager();
        PlayerDataPool = new PlayerData();
        m_OtherPlayerData = new OtherPlayerData();
        m_OtherPlayerData.CleanUp();
        m_OfflinePlayerData = new OfflinePlayerData();
        m_NPCSoundPlayedList = new List<int>();
        m_AnalyzeManager = new AnalyzeManager();
        m_CacheSceneEffectList = new List<DymaticSceneEffect>();
        m_racingManager = new XingYuRacingManager();
        // The effect queue and the model dictionary are cleared in place instead of replaced, so
        // they must already exist from Awake.
        m_DymaticEffectMonsterIds.Clear();
        m_DymaticEffectBossId = -1;
        DymaticEffectModels.Clear();
        IsZhuHunFirst = true;

        // Runs after the new managers exist. These calls repeat what InitManagerScript and
        // InitAfterLoadPublicTxt do at start-up, without the common-string setup.
        AnalyzeManager.InitLogics();
        GuideManager.InitGuide();
        GameSettingManager.Init();
        m_ColorManager.InitColor();
        FuncPerManager.InitFuncPerManager();
        Singleton<FittingManager>.Instance.CleanUp();
        IsAutoCombat = false;
        AutoSearch.IsAutoSearching = false;
        IsUpdateBatteryStateNow = false;
        IsSwitchAccountByUserCenter = false;
        FirstVipInvestRedPoint = false;
        // Resizes the shared render texture again from the saved quality setting, so it matches
        // the current preference.
        ResetRenderTexture(PlayerPreferenceData.SettingTexture);
        BuyLadderCountCommit = false;
        IsLadderMatch = false;
        IsSDKOnSwitchUserWhileLoading = false;
        JingXiXianGouPanel = false;
        TaiGuYiBaoPanel = false;
        PeiShiOpRedPoint = false;
        TheDestinyManager = new DestinyManager();
        ShenWangDianManager = new ShenWangDianManager();
        ZhanJiaManager = new ZhanJiaManager();
        m_SevenStarData = new SevenStarData();
        SoulPowerManager = new SoulPowerManager();
    }

    /// <summary>
    /// Takes the client back to the login scene. Network state is reset first. If the login
    /// interface is already open, the teardown is skipped and only a pending user-centre account
    /// switch is handled.
    /// </summary>
    public void BackToLogin()
    {
        NetworkSystem.Instance.IsTrytoResetClient = true;

        Utils.StopSceneMusic();
        GameManager.gameManager.m_bChangeMeshData = true;
        GameManager.gameManager.IsFisrtEnterGame = true;

        NetworkSystem.Instance.Reset(true);

        // The channel's logged-in flag is cleared everywhere except in the editor and on the QQ,
        // Flash and Wan360 platforms.
        if (!EnvUtils.IsUnity_Editor() && !EnvUtils.IsLyQQ() && !EnvUtils.IsLyFlash() && !EnvUtils.IsLyWan360())
        {
            ChanConnector.s_IsLogined = false;
        }

        CEventManager.Instance.FireEvent(EEventType.Event_CloseHpEffect);
        CEventManager.Instance.FireEvent(EEventType.Event_StopAcRedBagEffect);

        // The login interface is already up, so nothing is torn down. An account switch requested
        // from the user centre becomes an SDK login event, and its flag is cleared so the event
        // fires only once.
        if (UIManager.GetUIByUIInfo(UIType.LoginInterface))
        {
            if (IsSwitchAccountByUserCenter)
            {
                IsSwitchAccountByUserCenter = false;
                CEventManager.Instance.FireEvent(EEventType.Event_StartSDKLogin);
            }
            return;
        }

        // Objects and components are removed, message processing is switched off and the queue is
        // dropped before Reset swaps the managers. Queued messages from the old session therefore
        // never reach the new managers.
        Singleton <ObjManager>.Instance.OnBackToLogin();
        ComponentFactory.Inst.RemoveAll();
        NetworkSystem.Instance.CanProcessMsg = false;
        NetworkSystem.Instance.ClearQueuedMsg();

        Reset();

        UIManager.Instance().Reset();

        // Moves the invoke object back to the world origin before the login scene starts loading.
        UnityInvoke.Instance.gameObject.transform.position = new Vector3(0, 0, 0);

        LoadingWindow.LoadScene(GameDefine_Globe.SCENE_DEFINE.SCENE_LOGIN);

        // This cleans the tip manager that Reset just created, not the old one.
        m_MessageTipManager.CleanUp();

        ChanConnector.OnBackToLoginEnd();
    }

    void SetFps()
    {
        Application.targetFrameRate = 30;
    }

	void Start()
	{
		if (EnvUtils.IsLowiOS())
		{
			IsLowIOS = true;
			ShowShadowProjector = false;
		}
	}

	/// <summary>
	/// Reports the client version, device model and device name to the server at most once for each
	/// GameManager. Reset does not clear the sent flag, so going back to login does not send them
	/// again.
	/// </summary>
	public void SendBossHouTaiMessage()
    {
        if (IsSendHouTaiMessage)
        {
            return;
        }
        Shark.CG_SynchronizeInformation  commandPkg = new Shark.CG_SynchronizeInformation();
        commandPkg.ClientVersion = GfxLogicBrige.Instance.GetClientVersion();
        commandPkg.ModelInformation = SystemInfo.deviceModel;
        commandPkg.DeviceInformation = SystemInfo.deviceName;
        
        NetworkSystem.Instance.SendMessage(commandPkg);
        IsSendHouTaiMessage = true;
    }

    /// <summary>
    /// UI线程更新
    /// </summary>
    public void UIUpdate()
    {
        ProfilerUtil.BeginSample("_UIManager.Update");
        if (UnityPlayerInvoke.IsUIUpdate)
        {
            _UIManager.Update();
        }
        ProfilerUtil.EndSample();

        ProfilerUtil.BeginSample("TimerManager.Update");
        TimerManager.Inst.Update();
        ProfilerUtil.EndSample();

        ProfilerUtil.BeginSample("m_UpAndRedPointManager.Update");
        if (UnityPlayerInvoke.IsRedUpdate)
        {
            if (IsFinishReadTables)
            {
                m_UpAndRedPointManager.Update();
            }
        }

        ProfilerUtil.EndSample();

        ProfilerUtil.BeginSample("m_frameCheck.Update");

        if(UnityPlayerInvoke.IsFrameCheck)
        {
            m_frameCheck.Update();
        }
    
        ProfilerUtil.EndSample();
    }

    /// <summary>
    /// Main per-frame logic tick. The scene and its cached effects update only when an active scene
    /// exists, then the network, objects, components, effects, minimap pathing, the Escape key,
    /// weather, the mission robot, auto search, input, sound, the two delayed red-point refreshes
    /// and the distance checkers follow, in that order. The robot and auto search come from
    /// InitGame and are used without a null check when their switches are on.
    /// </summary>
    public void ObjUpdate()
    {
        if (m_ActiveScene != null)
        {
            ProfilerUtil.BeginSample("m_ActiveScene.Update");
            if (UnityPlayerInvoke.IsActiveScene)
            {
                m_ActiveScene.Update();
            }
            ProfilerUtil.EndSample();

            ProfilerUtil.BeginSample("CacheSceneEffectListUpdate");
            // Runs whenever an active scene exists, even when the IsActiveScene switch has turned
            // off the scene update itself.
            CacheSceneEffectListUpdate();
            ProfilerUtil.EndSample();
        }
        // 网络模块tick
        ProfilerUtil.BeginSample("NetworkSystem.Tick");
        if (UnityPlayerInvoke.IsNetworkTick)
        {
            NetworkSystem.Instance.Tick();
        }
        ProfilerUtil.EndSample();
        // 更新obj对象
        ProfilerUtil.BeginSample("ObjFactory.ObjUpdate");
        if (UnityPlayerInvoke.IsObjUpdate)
        {
            ObjFactory.Inst.ObjUpdate();
        }
        ProfilerUtil.EndSample();

        ProfilerUtil.BeginSample("ComponentsUpdate");
        ComponentsUpdate();
        ProfilerUtil.EndSample();

        ProfilerUtil.BeginSample("EffectManager.Update");

        if(UnityPlayerInvoke.IsEffectManager)
        {
            EffectManager.Instance.Update();
        }
        ProfilerUtil.EndSample();
        ProfilerUtil.BeginSample("OnApplicationBackClick.Update");

        if (UnityPlayerInvoke.IsMapAutoPath)
        {
            PlayerDataPool.UpdateMiniMapAutoPathing();
        }

        // The Escape key is checked every frame without a switch. Only minimap auto pathing is
        // gated by IsMapAutoPath.
        OnApplicationBackClick();
        ProfilerUtil.EndSample();

        ProfilerUtil.BeginSample("m_WeatherManager.Update");

        if(UnityPlayerInvoke.IsWeatherUpdate)
        {
            m_WeatherManager.FixedUpdate();
        }
        ProfilerUtil.EndSample();

        ProfilerUtil.BeginSample("m_MissionRobot.Update");

        if(UnityPlayerInvoke.IsMissionUpdate)
        {
            m_MissionRobot.FixedUpdate();
        }

        ProfilerUtil.EndSample();

        ProfilerUtil.BeginSample("m_AutoSearch.Update");

        if(UnityPlayerInvoke.IsAutoPath)
        {
            m_AutoSearch.Update();
        }

        ProfilerUtil.EndSample();

        ProfilerUtil.BeginSample("_processInput.Update");

        if(UnityPlayerInvoke.IsProcessInput)
        {
            _processInput.Update();
        }

        ProfilerUtil.EndSample();

        ProfilerUtil.BeginSample("m_SoundManager.FixedUpdate");
        if (m_SoundManager != null && UnityPlayerInvoke.IsSoundUpdate)
        {
            m_SoundManager.FixedUpdate();
        }
        ProfilerUtil.EndSample();

        ProfilerUtil.BeginSample("DelayOnItemDelete");
        // A deadline fires once Time.time has passed it, and it is reset to -1 before the event is
        // raised. When the IsDelaItemDel switch is off at that moment, the pending refresh is
        // dropped rather than kept for later.
        if (m_fDelayOnItemDel > 0.0f && m_fDelayOnItemDel < Time.time)
        {
            m_fDelayOnItemDel = -1.0f;

            if(UnityPlayerInvoke.IsDelaItemDel)
            {
                DelayOnItemDelete();
            }
        }
        ProfilerUtil.EndSample();

        ProfilerUtil.BeginSample("DelayOnItemAdd");
        // The add deadline has no switch, so it always fires when it comes due.
        if (m_fDelayOnItemAdd > 0.0f && m_fDelayOnItemAdd < Time.time)
        {
            m_fDelayOnItemAdd = -1.0f;
            DelayOnItemAdd();
        }
        ProfilerUtil.EndSample();

        ProfilerUtil.BeginSample("_MobaiCheck.Update");
        // Ticked only after CreateKingCheckObj has made it, and from then on every frame.
        if (_MobaiCheck != null)
        {
            _MobaiCheck.Update();
        }
        ProfilerUtil.EndSample();

        ProfilerUtil.BeginSample("WuhunCheck.Update");

        if (WuhunCheck != null && UnityPlayerInvoke.IsWuhunCheck)
        {
            WuhunCheck.Update();
        }
        ProfilerUtil.EndSample();
    }

    /// <summary>
    /// Runs after the logic tick. The camera update comes first, then objects, the scene and the
    /// object pool. The QKDot update at the end always runs and has no switch.
    /// </summary>
    public void LateUpdate()
    {
        ProfilerUtil.BeginSample("CameraLogic.DoLateUpdate");
        if(UnityPlayerInvoke.IsCameraLateUpdate)
        {
            CameraLogic.Instance.DoLateUpdate();
        }
        ProfilerUtil.EndSample();

        ProfilerUtil.BeginSample("ObjManager.LateUpdateObj");
        Singleton<ObjManager>.Instance.LateUpdateObj();
        ProfilerUtil.EndSample();

        ProfilerUtil.BeginSample("m_ActiveScene.LateUpdate");
        if (m_ActiveScene != null)
        {
            m_ActiveScene.LateUpdate();
        }
        ProfilerUtil.EndSample();
        ProfilerUtil.BeginSample("GameObjPool.Update");
        if(UnityPlayerInvoke.IsPoolUpdate)
        {
            Singleton<GameObjPool>.Instance.Update();
        }

        ProfilerUtil.EndSample();

        QKDot.Instance.Update();
    }

    /// <summary>
    /// Null entries are skipped, not removed, so the list can keep holes without breaking the loop.
    /// </summary>
    private void CacheSceneEffectListUpdate()
    {
        if (m_CacheSceneEffectList != null)
        {
            for (int i = 0; i < m_CacheSceneEffectList.Count; ++i)
            {
                DymaticSceneEffect effect = m_CacheSceneEffectList[i];
                if (effect != null)
                {
                    effect.MyUpdate();
                }
            }
        }

    }

    /// <summary>
    /// Uses an index loop over the live list. A component added during ProcessUpdate is ticked in
    /// the same pass if it lands past the current index.
    /// </summary>
    private void ComponentsUpdate()
    {
        if (m_Components != null)
        {
            for(int i=0; i<m_Components.Count; i++)
            {
                ComponentBase scomp = m_Components[i];
                if(scomp != null)
                {
                    scomp.ProcessUpdate();
                }
            }
        }
    }

    /// <summary>
    /// Duplicates are ignored. Only a component that is newly added has IsObj set.
    /// </summary>
    public void AddComponentBase<T>(T comp) where T:ComponentBase
    {
        if(!m_Components.Contains(comp))
        {
            m_Components.Add(comp);
            comp.IsObj = true;
        }
    }

    /// <summary>
    /// Removing a component that is not in the list does nothing, because List.Remove then just
    /// returns false.
    /// </summary>
    public void RemoveComponentBase<T>(T comp) where T : ComponentBase
    {
        m_Components.Remove(comp);
    }

    /// <summary>
    /// Clears the player data pool and the damage boards, puts the camera scale back to 1.4 and
    /// forgets which NPC sounds have played, so those sounds can play again.
    /// </summary>
    public void PlayerStateChange()
    {
        gameManager.PlayerDataPool.CleanUp();
        DamageBoardManager.ClearDamageDictionary();
        m_CameraScale = 1.4f;
        ClearNPCSoundPlayedList();
    }

    /// <summary>
    /// Tells the object manager first, then flags and clears the main player if one exists, then
    /// drops the scene's group points, area items and damage boards. OnSceneLoadEnd builds group
    /// points and area items again for the new scene.
    /// </summary>
    public void BeforeChangeScene()
    {
        Singleton<ObjManager>.Instance.OnChaneScene();
        Games.LogicObj.Obj_MainPlayer mainplayer = Singleton<ObjManager>.GetInstance().MainPlayer;
        if (mainplayer != null)
        {
            mainplayer.m_IsChangeScene = true;
            mainplayer.Clear();
        }

        gameManager.GroupPointsManager.ClearSceneGroupPoint();
        this.AreaItemManager.ClearAreaItem();
        DamageBoardManager.ClearDamageDictionary();
    }

    /// <summary>
    /// Second stage of start-up after Awake. It needs the host GameObject, because KeyEvent and
    /// PowerSavingModel are attached to it and the root prefabs are parented under it.
    /// </summary>
    public void InitGame(GameObject gameObject)
    {
        // Returns at once unless GlobeVar.s_FirstInitGame is true. This method does not change
        // that flag itself.
        if (!GlobeVar.s_FirstInitGame)
        {
            return;
        }

        this.m_SoundManager = new SoundManager();
        m_SoundManager.Awake();
        // Gives the bridge the sound manager's volume getter, so volume queries from the bridge go
        // to this sound manager.
        GfxLogicBrige.Instance.GetSoundVolume = m_SoundManager.GetSoundVolume;

        m_AutoSearch = new AutoSearch();
        m_MissionRobot = new MissionRobot();
        m_MissionRobot.Start();

        // An existing KeyEvent on the object is reused, and one is only added when none is found.
        m_KeyEvent = gameObject.GetComponent<KeyEvent>();
        if (m_KeyEvent == null)
        {
            m_KeyEvent = gameObject.AddComponent<KeyEvent>();
        }
        m_PowerSavingModel = gameObject.AddComponent<PowerSavingModel>();
        m_frameCheck = new FrameCheck();
        m_frameCheck.Awake();
        NetworkSystem.Instance.Init();
        if(EnvUtils.IsUnity_Editor())
        {
            // Only in the editor is common-project logging sent to ClientLog, which forwards it to
            // the debug log.
            Shark.LogForCommonProj.SetOutput(ClientLog);
        }

        GfxEventHandler.RegistEvent();

        // Both root prefabs are parented under the passed object and offset by 5000 on every axis
        // from it. If a load fails, it is logged and the static field stays null.
        NpcRootPrefab = ResourceManager.InstantiateResource(
                                    "Prefab/Logic/NPCRoot",
                                    "npcrootprefab") as GameObject;
        if (NpcRootPrefab != null)
        {
            NpcRootPrefab.transform.parent = gameObject.transform;
            NpcRootPrefab.transform.localPosition = new Vector3(5000, 5000, 5000);
        }
        else
        {
            LogModule.ErrorLog("NpcRootPrefab is null");
        }

        OtherPlayerRootPrefab = ResourceManager.InstantiateResource(
            "Prefab/Logic/OtherPlayerRoot",
            "otherplayerrootprefab") as GameObject;
        if (OtherPlayerRootPrefab != null)
        {
            OtherPlayerRootPrefab.transform.parent = gameObject.transform;
            OtherPlayerRootPrefab.transform.localPosition = new Vector3(5000, 5000, 5000);
        }
        else
        {
            LogModule.ErrorLog("OtherPlayerRootPrefab is null");
        }
    }

    /// <summary>
    /// Start-up init for the string tables, settings, colours and analysis logic. It calls into
    /// managers that Awake creates, so it must run after Awake.
    /// </summary>
    public void InitManagerScript()
    {
        Utils.InitCommonStr();
        GameSettingManager.Init();
        m_ColorManager.InitColor();
        AnalyzeManager.InitLogics();
    }

    /// <summary>
    /// Guide and function-permission init, run separately after the public text data has loaded.
    /// Reset later replays both calls.
    /// </summary>
    public void InitAfterLoadPublicTxt()
    {
        GuideManager.InitGuide();
        FuncPerManager.InitFuncPerManager();
    }

    void ClientLog(string strLog)
    {
        LogModule.DebugLog(strLog);
    }

	/// <summary>
	/// Writes the resource tracking data out to files when the application quits.
	/// </summary>
	public void OnApplicationQuit()
	{
        ResourceManager.FlushLostDataTbToFile();
        ResTool.FlushResToFile();
	}

    /// <summary>
    /// 判断是否是 场景中的 副本
    /// </summary>
    public bool CheckIsSceneCopyMap()
    {
        Shark.FB_SceneClass data = FB_SceneClassProvider.Instance.GetDataById(RunningScene);
        if (data == null)
        {
            return false;
        }
        // Scene ids 105 and 106 are never treated as copy maps, even when their type would match.
        if (data.SceneID == 105 || data.SceneID == 106)
        {
            return false;
        }

        // Both the copy-scene type and the dakdom-scene type count as copy maps.
        if (data.Type == (int)Shark.ESceneType.ESCENETYPE_CopyScene
            || data.Type == (int)Shark.ESceneType.ESCENETYPE_DakdomScene)
        {
            return true;
        }
        return false;
    }

    public bool IsGuaJiOpen(Shark.EGuaJiGameSetType eType)
    {
        // The result depends only on the EMD_GuaJiGameSet mission datum and the numeric value of
        // eType, both passed to BitOperator.GetBitFlag.
        return BitOperator.GetBitFlag(MissionManager.Missions.GetMissionDataById(Shark.EMissionDataId.EMD_GuaJiGameSet), (int)eType);
    }

    /// <summary>
    /// Android only. It lowers the render resolution according to the frame quality setting, and
    /// never lets the height fall below MinHeight unless the device's own height is lower still.
    /// </summary>
    public void setDesignContentScale()
    {
        if (EnvUtils.IsUNITY_ANDROID())
        {
            // Captured only on the first call, so later calls scale from the native resolution
            // instead of from a resolution that was already reduced.
            if (m_OriginalHeight == 0)
            {
                m_OriginalWidth = Screen.currentResolution.width;
                m_OriginalHeight = Screen.currentResolution.height;
            }

            // An unknown quality value falls through with a scale of 1.0.
            float fNewScale = 1.0f;
            switch ((EGameQualitySetting)PlayerPreferenceData.GameFrameQuality)
            {
                case EGameQualitySetting.VeryHigh:
                    fNewScale = 1.0f;
                    break;
                case EGameQualitySetting.High:
                    fNewScale = 0.9f;
                    break;
                case EGameQualitySetting.Medium:
                    fNewScale = 0.8f;
                    break;
                case EGameQualitySetting.Low:
                    fNewScale = 0.7f;
                    break;
            }

            if (m_fScale != fNewScale)
            {
                // Example: with a native height of 900 and Low quality, 0.7 × 900 = 630 is below
                // 720, so the scale becomes 720 / 900 = 0.8. With a native height of 600, 720 /
                // 600 = 1.2 is clamped to 1.0. With a native height of 1080 and Medium quality,
                // 864 is fine and 0.8 is used.
                if (fNewScale * m_OriginalHeight < MinHeight)
                {
                    m_fScale = (float)MinHeight / m_OriginalHeight;
                    if (m_fScale > 1.0f)
                        m_fScale = 1.0f;
                }
                else
                {
                    m_fScale = fNewScale;
                }

                // Casting to int truncates, so 2340 × 0.7 becomes 1637, not 1638.
                int width = (int)(m_OriginalWidth * m_fScale);
                int height = (int)(m_OriginalHeight * m_fScale);

                // When width or height comes out as zero, as it would before the resolution was
                // read, SetResolution is not called.
                if (width > 0 && height > 0)
                    Screen.SetResolution(width, height, true);
            }
        }
    }

    /// <summary>
    /// Lowest height, in pixels, that setDesignContentScale will scale down to.
    /// </summary>
    private const int MinHeight = 720;

    private bool IsShowExtGameTip = false;
    public bool throwex = false;

    /// <summary>
    /// Called each frame from ObjUpdate. On Android and in the editor, Escape goes through a chain
    /// in which the first match wins: open tip windows, the chat-room shot panel, login-stage
    /// panels while the role-selection scene value is running, the chat settings panel, UI 75,
    /// closing the current UI, and finally the exit confirmation.
    /// </summary>
    private void OnApplicationBackClick()
    {
        if (EnvUtils.IsUnity_Editor())
        {
            // In the editor only, the Equals key sets throwex.
            if (Input.GetKeyDown(KeyCode.Equals))
            {
                throwex = true;
            }
        }


        if (EnvUtils.IsUNITY_ANDROID() || EnvUtils.IsUnity_Editor())
        {
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                // Tip windows are checked only while the exit prompt flag is clear.
                if (!IsShowExtGameTip)
                {
                    if (UIManager.CheckIsHasTipUI())
                    {
                        UIManager.CloseAllTipUI();
                        return;
                    }
                }
                if (gameManager.PlayerDataPool.IsChatRoomShot)
                {
                    CEventManager.Instance.FireEvent(EEventType.Event_CloseChatPanel_Shot);
                    IsShowExtGameTip = false;
                    return;
                }

                int curUIID = UIManager.Instance().m_CurUIId;
                // The login-stage panels are only checked while RunningScene equals the numeric
                // value of ESCENETYPE_ACTOR.
                if (gameManager.RunningScene == (int)Shark.ESceneType.ESCENETYPE_ACTOR)
                {
                    if (curUIID == UIType.LoginInterface)
                    {
                        if (PlacardUI.inst != null && PlacardUI.inst.gameObject.activeSelf)
                        {
                            CEventManager.Instance.FireEvent(EEventType.Event_ClosePlacard);
                            return;
                        }
                        else if (LoginUI.IsShowSvrLst)
                        {
                            CEventManager.Instance.FireEvent(EEventType.Event_CloseServerUI);
                            return;
                        }
                    }
                    // For UI 90, Escape resets the network, shows the login interface and sets the
                    // avatar's hair and cloth ids back to -1.
                    if (curUIID == 90)
                    {
                        NetworkSystem.Instance.Reset(true);
                        UIManager.ShowUI(UIType.LoginInterface);
                        gameManager.PlayerDataPool.AvatarData.EquipHairId = -1;
                        gameManager.PlayerDataPool.AvatarData.EquipClothId = -1;
                        return;
                    }
                    // For UI 468, Escape closes the quality panel only while it is showing.
                    // Otherwise the key falls through to the checks further down.
                    if (curUIID == 468 && KneadFaceUILogic.IsShowingQualitySetPanel)
                    {
                        CEventManager.Instance.FireEvent(EEventType.Event_CloseQualitySetPanel);
                        return;
                    }
                }

                if (MainChatUILogic.IsShowingChatingSetPanel)
                {
                    CEventManager.Instance.FireEvent(EEventType.Event_CloseChatingSetPanel);
                    return;
                }

                // UI 75 takes the key and nothing happens.
                if (75 == curUIID)
                {
                    IsShowExtGameTip = false;
                    return;
                }

                // Any other open UI except the login interface is closed.
                if (UIType.LoginInterface != curUIID && null != UIManager.GetUIByUIInfo(curUIID))
                {
                    UIManager.CloseUI(curUIID);
                    IsShowExtGameTip = false;
                    return;
                }

                // The exit confirmation opens only when nothing earlier in the chain took the key.
                // OK calls ExitGame and Cancel clears the flag.
                if (!IsShowExtGameTip)
                {
                    MessageBoxLogic.OpenOKCancelBox(
                        StrDictionary.GetClientDictionaryString(99999996),
                        StrDictionary.GetClientDictionaryString(10446),
            () =>
            {
                ExitGame();
            },
            () =>
            {
                IsShowExtGameTip = false;
            },
            NGUIText.Alignment.Left);
                    IsShowExtGameTip = false;
                }
            }
        }
    }

    /// <summary>
    /// On QQ and Flash, the platform's exit is called, the network is reset and the app quits.
    /// Wan360 quits without a network reset. Everywhere else the channel connector handles the
    /// exit, with a network reset first unless the role-selection scene value is running.
    /// </summary>
    private void ExitGame()
    {
        if (EnvUtils.IsLyQQ())
        {
            QQGameWebSocket.Instance.ExitGame();
            NetworkSystem.Instance.Reset(true);
            Application.Quit();
        }
        else if (EnvUtils.IsLyFlash())
        {
            FlashStartUp.Instance.ExitGame();
            NetworkSystem.Instance.Reset(true);
            Application.Quit();
        }
        else if (EnvUtils.IsLyWan360())
        {
            WanStartUp.Instance.ExitGame();
            Application.Quit();
        }
        else
        {
            if (gameManager.RunningScene == (int)Shark.ESceneType.ESCENETYPE_ACTOR)
            {
                ChanConnector.ExitGame();
            }
            else
            {
                NetworkSystem.Instance.Reset(true);
                ChanConnector.ExitGame();
            }
        }
    }

    /// <summary>
    /// Android asks its activity to quit and iOS calls Application.Quit. Other platforms first
    /// dispose of files, shut down the network, delete the log files and call the QQ or Flash exit
    /// before quitting.
    /// </summary>
    public void QuitApp()
    {
        if (EnvUtils.IsUNITY_ANDROID())
        {
            AndroidFuction.CallUnityPlayerActivityMethod<String>("quit");
        }
        else if (EnvUtils.IsUNITY_IOS())
        {
            Application.Quit();
        }
        else
        {
            GfxLogicBrige.Instance.FileDispose();
            NetworkSystem.Instance.Shutdown();
            LogToFile.DelAll();
            if (EnvUtils.IsLyQQ())
            {
                QQGameWebSocket.Instance.ExitGame();
            }
            else if (EnvUtils.IsLyFlash())
            {
                FlashStartUp.Instance.ExitGame();
            }
            Application.Quit();
        }
    }

    /// <summary>
    /// On resume only, the Android resolution scale is applied again.
    /// </summary>
    public void OnApplicationPause(bool paused)
    {
        if (!paused)
        {
            setDesignContentScale();
        }
    }
    /// <summary>
    /// 副本cd
    /// </summary>
    /// <param name="nCopySceneID"></param>
    /// <param name="bShowMessageBox"></param>
    /// <returns></returns>
    public bool IsCopySceneCD(int nCopySceneID, bool bShowMessageBox = true)
    {
        bool bRet = false;
        Shark.FB_CopySceneLimit cd_data = FB_CopySceneLimitProvider.Instance.GetDataById(nCopySceneID);
        if (cd_data != null)
        {
            // Multiplying by 10000 turns the value into DateTime ticks, so CurServerTime is read
            // as milliseconds from DateTime's zero point.
            DateTime dt_Cur = new DateTime(ServerTimeHelper.CurServerTime * 10000);
            if (cd_data.CoolDownTimeMDID == -1)
            {
                return false;
            }
            Int32 n_CDCopySceneTime = gameManager.MissionManager.Missions.GetMissionDataById((Shark.EMissionDataId)cd_data.CoolDownTimeMDID);
            if (n_CDCopySceneTime != 0)
            {
                //　最近进入副本的时间　和当前时间相隔多少时间
                Int32 nYear = dt_Cur.Year;
                // The stored value packs decimal digits as MMDDhhmmss. For example, 305143020
                // gives month 3, day 5, 14:30:20. The year is taken from the current server time.
                Int32 nMon = n_CDCopySceneTime / 100000000;
                Int32 nDay = (n_CDCopySceneTime % 100000000) / 1000000;
                Int32 nHour = (n_CDCopySceneTime % 1000000) / 10000;
                Int32 nMinute = (n_CDCopySceneTime % 10000) / 100;
                Int32 nSecond = (n_CDCopySceneTime % 100);
                DateTime dt_Pre = new DateTime(nYear, nMon, nDay, nHour, nMinute, nSecond);
                // Duration keeps the gap positive in either direction. With CoolDownTime 3600 and
                // an entry 20 minutes old, 1200 < 3600, so the scene is still on cooldown.
                TimeSpan ts = dt_Cur.Subtract(dt_Pre).Duration();
                if (ts.TotalSeconds < cd_data.CoolDownTime)
                {
                    bRet = true;
                }
                else
                {
                    bRet = false;
                }
            }
            else
            {
                bRet = false;
            }

            if (bRet == true && bShowMessageBox == true)
            {
                ClearCDBtnOnClick(nCopySceneID);//提示是否购买次数
            }
        }
        return bRet;
    }
    /// <summary>
    /// 副本购买消除cd提示
    /// </summary>
    /// <param name="nCopySceneID"></param>
    private void ClearCDBtnOnClick(int nCopySceneID)
    {
        MessageBoxLogic.OpenOKCancelBox(StrDictionary.GetClientDictionaryString(24008, (ushort)50),
                                                null,
                                                DoClearCD, null, nCopySceneID, null);
    }

    /// <summary>
    /// 执行消除CD
    /// </summary>
    /// <param name="vParam"></param>
    private void DoClearCD(object vParam)
    {
        if (gameManager.PlayerDataPool.Money.CanDelMoney(MONEYTYPE.MONEYTYPE_BindYuanBao, 50))
        {
            int nCopySceneID = int.Parse(vParam.ToString());
            Shark.CG_ClearCopySceneCD_Ask askMsg = new Shark.CG_ClearCopySceneCD_Ask();
            askMsg.CopySceneId = nCopySceneID;
            Shark.NetworkSystem.Instance.SendMessage(askMsg);
        }
        else
        {
            MessageTipManager.ShowTips(3103);
        }
    }

    /// <summary>
    /// Sizes the shared square RenderTexture that the fake-object cameras draw into, and moves
    /// existing UI users over to it when it is replaced.
    /// </summary>
    public void ResetRenderTexture(int nQuality)
    {
        // On iOS devices outside the editor that report 1300 MB of memory or less, quality is
        // forced to 2.
        if (EnvUtils.IsUNITY_IOS() && !EnvUtils.IsUnity_Editor()) 
        {
            int memorySize = SystemInfo.systemMemorySize;
            if (memorySize <= 1300)
            {
                nQuality = 2;
            }
        }

        RenderTexture oldtex = FakeTexture;

        bool bDestroy = false;

        // Quality 0 and 1 use an 1800-pixel texture and 2 uses a 1200-pixel one. Any other value
        // keeps the current texture. A texture that already has the right width is kept. Replacing
        // an existing one releases and destroys it first, and bDestroy records that.
        switch (nQuality)
        {
            case 0:
            case 1:
                if (FakeTexture == null)
                {
                    FakeTexture = new RenderTexture(1800, 1800, 16, UnityEngine.RenderTextureFormat.ARGB32);
                }
                else if (FakeTexture.width != 1800)
                {
                    FakeTexture.Release();
                    UnityEngine.Object.Destroy(FakeTexture);
                    FakeTexture = new RenderTexture(1800, 1800, 16, UnityEngine.RenderTextureFormat.ARGB32);
                    bDestroy = true;
                }
                break;
            case 2:
                if (FakeTexture == null)
                {
                    oldtex = FakeTexture;
                    UnityEngine.Object.Destroy(FakeTexture);
                    FakeTexture = new RenderTexture(1200, 1200, 16, UnityEngine.RenderTextureFormat.ARGB32);
                }
                else if (FakeTexture.width != 1200)
                {
                    oldtex = FakeTexture;
                    FakeTexture.Release();
                    UnityEngine.Object.Destroy(FakeTexture);
                    FakeTexture = new RenderTexture(1200, 1200, 16, UnityEngine.RenderTextureFormat.ARGB32);
                    bDestroy = true;
                }
                break;
        }
        // Both fake-object cameras are pointed at the current texture, whether it is new or kept.
        if (ActiveScene != null)
        {
            if (ActiveScene.FakeObjRoot != null)
            {
                Camera c = ActiveScene.FakeObjRoot.GetComponent<Camera>();
                if (c != null)
                {
                    c.targetTexture = FakeTexture;
                }
            }
            if (ActiveScene.TeamFakeObjRoot != null)
            {
                Camera c = ActiveScene.TeamFakeObjRoot.GetComponent<Camera>();
                if (c != null)
                {
                    c.targetTexture = FakeTexture;
                }
            }
        }

        // After a replacement, UI textures under the first UIRoot that still show the old texture
        // are gathered first and then switched to the new one.
        if (bDestroy == true)
        {
            List<UITexture> oldTexUsers = new List<UITexture>();
            UITexture[] all = UIRoot.list[0].transform.GetComponentsInChildren<UITexture>();
            for (var i = 0; i < all.Length; i++)
            {
                if (all[i].mainTexture == oldtex)
                {
                    oldTexUsers.Add(all[i]);
                }
            }

            for (var i = 0; i < oldTexUsers.Count; i++)
            {
                oldTexUsers[i].mainTexture = FakeTexture;
            }
        }
    }
    /// <summary>
    /// Plays sound effect 22003 through the instance's sound manager. It needs InitGame to have
    /// created that manager.
    /// </summary>
    public static void ChangeUIPanelSoundEffect()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
    }

    /// <summary>
    /// Creates the checker only once but calls Init on every call. ObjUpdate ticks it from then on.
    /// </summary>
    public void CreateKingCheckObj()
    {
        if (_MobaiCheck == null)
        {
            _MobaiCheck = new CheckDistanceKingMoBai();
        }

        _MobaiCheck.Init();
    }

    /// <summary>
    /// Same pattern as CreateKingCheckObj, except the checker is a public field and its tick in
    /// ObjUpdate is gated by IsWuhunCheck.
    /// </summary>
    public void CreateWuhunCheckObj()
    {
        if (WuhunCheck == null)
        {
            WuhunCheck = new WuHunCheckDistance();
        }

        WuhunCheck.Init();
    }

    /// <summary>
    /// Does nothing unless both characters, their base attribute rows and their model rows are
    /// found.
    /// </summary>
    public void KingMoBaiEffect(int nPlayerObj, int nKingObj, EKingMoBaiType eType)
    {
        Obj_Character mainPlayer = Singleton<ObjManager>.Instance.FindObjCharacterInScene(nPlayerObj);
        Obj_Character kingPlayer = Singleton<ObjManager>.Instance.FindObjCharacterInScene(nKingObj);

        if (mainPlayer != null && kingPlayer != null)
        {
            FB_RoleBaseAttr playerBaseData = FB_RoleBaseAttrProvider.Instance.GetDataById(mainPlayer.BaseAttr.RoleBaseID);
            FB_RoleBaseAttr kingBaseData = FB_RoleBaseAttrProvider.Instance.GetDataById(kingPlayer.BaseAttr.RoleBaseID);

            if (playerBaseData != null && kingBaseData != null)
            {
                FB_CharModel charPlayerModel = FB_CharModelProvider.Instance.GetDataById(playerBaseData.CharModelID);
                FB_CharModel charKingModel = FB_CharModelProvider.Instance.GetDataById(kingBaseData.CharModelID);
                if (charPlayerModel != null && charKingModel != null)
                {
                    Vector3 vStartPos = mainPlayer.ObjTransform.position;
                    Vector3 vEndPos = kingPlayer.ObjTransform.position;
                    float height = 0;

                    // The start point is raised by half the player's model height and the end
                    // point by three fifths of the king's. For example, heights of 2.0 and 2.5
                    // lift them by 1.0 and 1.5.
                    height = charPlayerModel.ModelHeight * 0.5f;
                    vStartPos = new Vector3(vStartPos.x, vStartPos.y + height, vStartPos.z);
                    height = charKingModel.ModelHeight * 3f / 5f;
                    vEndPos = new Vector3(vEndPos.x, vEndPos.y + height, vEndPos.z);

                    // The prefab loads asynchronously. The positions are captured when this method
                    // runs, so later movement before the load finishes is not reflected.
                    m_ABManager.AddLoadTask(new PrefabLoadTask("Prefab/Effect/WSPlayer/WSPublic/MoBaiEffectItem",
                        (instGo, p1, p2, p3) => 
                        {
                            var moBaiEffectItem = ComponentFactory.Inst.CheckAndCreateComponent<MoBaiEffectItem>(instGo);
                            moBaiEffectItem.InitEffect(vStartPos, vEndPos, nKingObj, (int)eType);
                        }, UnityInvoke.Instance.gameObject));
                }
            }
        }
    }

    /// <summary>
    /// For each id, every cached effect with that table id is shown and has its boss root reset.
    /// The list goes back to MyListPool at the end in every case, so callers should take it from
    /// that pool and not use it afterwards.
    /// </summary>
    public void ShowSceneEffect(List<int> nEffectIds)
    {
        if (nEffectIds != null && nEffectIds.Count > 0)
        {
            for (int n = 0; n < nEffectIds.Count; n++)
            {
                int nTargetId = nEffectIds[n];
                for (int i = 0; i < m_CacheSceneEffectList.Count; i++)
                {
                    DymaticSceneEffect effect = m_CacheSceneEffectList[i];
                    if (nTargetId == effect.GetTabId())
                    {
                        effect.SetDefaultShow(true);
                        effect.ResetBossRoot(true);
                    }
                }
            }
        }
        MyListPool<int>.Recycle(nEffectIds);
    }

    /// <summary>
    /// Removes every cached effect whose table id appears in the list. Several effects can share an
    /// id, and all of them are matched.
    /// </summary>
    public void RemoveSceneEffect(List<int> nEffectIds)
    {
        if (nEffectIds != null && nEffectIds.Count > 0)
        {
            for (int n = 0; n < nEffectIds.Count; n++)
            {
                int nTargetId = nEffectIds[n];
                for (int i = 0; i < m_CacheSceneEffectList.Count; i++)
                {
                    DymaticSceneEffect effect = m_CacheSceneEffectList[i];
                    if (nTargetId == effect.GetTabId())
                    {
                        effect.RemoveEffect();
                    }
                }
            }
        }
    }
    /// <summary>
    /// 螭吻之战更改场景特效的状态
    /// </summary>
    public void ShowChiJiSceneEffect()
    {
        // Only cached effects with table id 1000000 get this update.
        for (int i = 0; i < m_CacheSceneEffectList.Count; i++)
        {
            {
                DymaticSceneEffect effect = m_CacheSceneEffectList[i];
                if (effect.GetTabId() == 1000000)
                {
                    effect.UpdateChiJiEffectAnQuanQu();
                }
            }
        }
    }
    /// <summary>
    /// Shows tip 24041 only in a copy scene. A main player must exist when this is called.
    /// </summary>
    public static void AutoFindWayFailedTip()//寻路失败提示
    {
        if (Singleton<ObjManager>.Instance.MainPlayer.GetCurrentSceneType() == GameDefine_Globe.SCENE_TYPE.SCENETYPE_COPYSCENE)
        {
            MessageTipManager.ShowTips(24041);
        }
    }

	public void SetProjectManager(ProjectorManager vManager)
	{
		m_ProjectorManager = vManager;
	}

    /// <summary>
    /// 加载或显示该效果
    /// </summary>
    /// <param name="nId"></param>
    public void ShowCameraEffect(int nId)
    {
        // Unknown ids are ignored. Otherwise the table's type and float parameters go to the
        // camera effect manager taken from the bridge in Awake.
        FB_CameraEffect data = FB_CameraEffectProvider.Instance.GetDataById(nId);
        if(null == data)
        { return; }

        m_CameraEffectManager.Show(data.Type, FBTools.GetListFloat(data.GetParamList , data.ParamListLength));
    }

    /// <summary>
    /// 隐藏该效果
    /// </summary>
    /// <param name="nId"></param>
    public void HideCameraEffect(int nId)
    {
        FB_CameraEffect data = FB_CameraEffectProvider.Instance.GetDataById(nId);
        if (null == data)
        { return; }

        m_CameraEffectManager.Hide(data.Type);
    }

	public void CheckUpdate(string serverVersion)
	{
        if (string.IsNullOrEmpty(serverVersion)) return;
        string[] versionLocal = GfxLogicBrige.Instance.GameVersion.Split('.');
        int i = 3;
        if (i < versionLocal.Length && int.Parse(serverVersion) > int.Parse(versionLocal[i]))
        {
            if (!FuncEventManager.IsContainsCurList(Shark.EFuncEventType.EFuncEventType_ClientUpdate))
            {
                FuncEventManager.AddCacheEventQueue(Shark.EFuncEventType.EFuncEventType_ClientUpdate);
            }
        }
	}

	/// <summary>
	/// Runs after a scene has loaded. It rebuilds group points and area items, preloads damage
	/// boards, starts the weather and finally shows the effects for the current scene.
	/// </summary>
	public void OnSceneLoadEnd()
	{
		m_GroupPointsManager.InitSceneGroupPoints();
		m_AreaItemManager.InitSceneAreaItem();

        DamageBoardManager.PreloadDamageBoard();

        m_WeatherManager.Init();
        LoadSceneEffect();
	}

	/// <summary>
	/// The bridge is told only when the value actually changes, while the local flag is always set.
	/// </summary>
	public void SetAutocombat(bool bFlag)
    {
		if(bFlag != IsAutoCombat)
		{
            GfxLogicBrige.Instance.IsAutocombat = bFlag;
		}
		IsAutoCombat = bFlag;
	}

	/// <summary>
	/// Builds the sprite name from the school and sex. For example, menPai 3 and sex 1 give
	/// "touxiang_icon_3_01". The StringBuilder is returned to its pool before the name is assigned.
	/// </summary>
	public void SetHeadIcon(UISprite headIcon, int menPai, int sex)
	{
		if (headIcon != null)
		{
			StringBuilder sb = MyStrBuilder.Get();
			sb.Append("touxiang_icon_");
			sb.Append(menPai.ToString());
			sb.Append("_0");
			sb.Append(sex.ToString());

			string strSprName = sb.ToString();
			MyStrBuilder.Recycle(sb);

			headIcon.spriteName = strSprName;
		}
	}

	/// <summary>
	/// Same name as SetHeadIcon with "_hui" added, for example "touxiang_icon_3_01_hui".
	/// </summary>
	public void SetHeadIconHui(UISprite headIcon, int menPai, int sex)
	{
		if (headIcon != null)
		{
			StringBuilder sb = MyStrBuilder.Get();
			sb.Append("touxiang_icon_");
			sb.Append(menPai.ToString());
			sb.Append("_0");
			sb.Append(sex.ToString());
			sb.Append("_hui");

			string strSprName = sb.ToString();
			MyStrBuilder.Recycle(sb);

			headIcon.spriteName = strSprName;
		}
	}

	public void ReleaseTouch()
	{
		_processInput.ReleaseTouch();
	}

	/// <summary>
	/// Unity's null check treats destroyed objects as null, so entries whose component or game
	/// object is gone are removed from the component factory and from the list. The i-- after
	/// RemoveAt stops the loop from skipping the entry that moves into that slot.
	/// </summary>
	public void CheckCombineSmrMgrList()
	{
		if(m_CombineSmrMgrList != null)
		{
			for(int i=0; i<m_CombineSmrMgrList.Count; i++)
			{
				if (m_CombineSmrMgrList[i] == null || m_CombineSmrMgrList[i].gameObject == null)
				{
					ComponentFactory.Inst.RemoveComponent(m_CombineSmrMgrList[i]);

					m_CombineSmrMgrList.RemoveAt(i--);
				}
			}
		}
	}

	/// <summary>
	/// A null argument is ignored. A manager whose game object is gone is handed to the component
	/// factory for removal instead of being stored. The list is purged before the duplicate check,
	/// so only live entries are compared.
	/// </summary>
	public void AddCombineSmrMgrList(CombineSmrMgr csm)
	{
		if (csm == null)
		{
			return;
		}

		if (csm.gameObject == null)
		{
			ComponentFactory.Inst.RemoveComponent(csm);
			return;
		}

		if (m_CombineSmrMgrList == null)
		{
			m_CombineSmrMgrList = new List<CombineSmrMgr>();
		}

		CheckCombineSmrMgrList();

		if(!m_CombineSmrMgrList.Contains(csm))
		{
			CheckCombineSmrMgrList();
			m_CombineSmrMgrList.Add(csm);
		}
	}

    /// <summary>
    /// Each call pushes the deadline to three seconds from now. Deletions at 10.0, 10.5 and 11.0
    /// seconds therefore give a single red-point check at about 14.0 in ObjUpdate.
    /// </summary>
    public void OnItemDelete()
    {
        m_fDelayOnItemDel = Time.time + 3.0f;
    }

    public void DelayOnItemDelete()
    {
        CEventManager.Instance.FireEvent(EEventType.Event_CheckAllRedPoint);
    }

    /// <summary>
    /// Works the same way as OnItemDelete, but the add deadline fires three refresh events and has
    /// no update switch.
    /// </summary>
    public void OnItemAdd()
    {
        m_fDelayOnItemAdd = Time.time + 3.0f;
        
    }

    public void DelayOnItemAdd()
    {
        CEventManager.Instance.FireEvent(EEventType.Event_CheckAllRedPoint);
        CEventManager.Instance.FireEvent(EEventType.Event_UpdateShouHuInfo);
        CEventManager.Instance.FireEvent(EEventType.Event_BlessingRoleRed);
    }



    /// <summary>
    /// Sets the billboard's camera when one exists, then its height offset according to what it is
    /// bound to. The checks run in a fixed order and the first match wins. Nothing happens when
    /// there is no main player or no bound object.
    /// </summary>
    public void BillSetAttr(BillBoard bill)
    {       
       if (gameManager.ActiveScene.MainCamera != null)
		{
			bill.MainCarmra = gameManager.ActiveScene.MainCamera;
		}
       Obj_MainPlayer mainPlayer = Singleton<ObjManager>.Instance.MainPlayer;
       if (mainPlayer == null) 
       {
		   return;
       }

       if (bill.m_BindObj == null)
       {
		   return;
       }

	   // The main player, and any billboard flagged IsJumpBridge, get the main player's height
	   // plus its mount and flight name-board heights.
	   if (bill.m_BindObj == mainPlayer.gameObject | bill.IsJumpBridge)
       {
           bill.fDeltaHeight = (mainPlayer.DeltaHeight + mainPlayer.GetMountNameBoardHeight() + mainPlayer.GetFlyNameBoardHeight());
           return;
       }

	   // NPCs, group points and the star-soul, war-pet and XingHun objects use their own height
	   // only. Other players also add mount and flight heights. NPC, other-player and group-point
	   // lookups go through ObjFactory, the rest through ComponentFactory.
	   Obj_NPC npcObj = ObjFactory.Inst.GetComponent<Obj_NPC>(bill.m_BindObj);
       if (npcObj != null)
       {
           bill.fDeltaHeight = npcObj.DeltaHeight;
           return;
       }

	   Obj_OtherPlayer otherPlayer = ObjFactory.Inst.GetComponent<Obj_OtherPlayer>(bill.m_BindObj);
       if (otherPlayer != null)
       {
		   bill.fDeltaHeight = (otherPlayer.DeltaHeight + otherPlayer.GetMountNameBoardHeight() + otherPlayer.GetFlyNameBoardHeight());
           return;
       }

	   Obj_GroupPoint groupPoint = ObjFactory.Inst.GetComponent<Obj_GroupPoint>(bill.m_BindObj);
       if (groupPoint != null)
       {
           bill.fDeltaHeight = groupPoint.GetDeltaHeight();
           return;
       }

	   Obj_StarSoul starSoul = ComponentFactory.Inst.GetComponent<Obj_StarSoul>(bill.m_BindObj);
       if (starSoul != null)
       {
           bill.fDeltaHeight = starSoul.GetDeltaHeight();
           return;
       }

       Obj_MaiDianStarSoul maiDianStarSoul = ComponentFactory.Inst.GetComponent<Obj_MaiDianStarSoul>(bill.m_BindObj);
       if( maiDianStarSoul != null)
       {
           bill.fDeltaHeight = maiDianStarSoul.GetDeltaHeight();
           return;
       }

       Obj_WarPet warPet = ComponentFactory.Inst.GetComponent<Obj_WarPet>(bill.m_BindObj);
       if (warPet != null)
       {
           bill.fDeltaHeight = warPet.GetDeltaHeight();
           return;
       }

       Obj_XingHun xingHun = ComponentFactory.Inst.GetComponent<Obj_XingHun>(bill.m_BindObj);
       if ( xingHun!= null)
       {
           bill.fDeltaHeight = xingHun.GetDeltaHeight();
           return;
       }
    }

    /// <summary>
    /// Called at the end of OnSceneLoadEnd. It takes the list from MyListPool, and ShowSceneEffect
    /// returns it there.
    /// </summary>
    private void LoadSceneEffect()
    {
        if(gameManager.RunningScene == 112)//如果是城镇3
        {
            List<int> effectId = MyListPool<int>.Get();
            effectId.Add(800124);//扬尘效果
            ShowSceneEffect(effectId);
        }
    }

    public void UnLoadSceneEffect()
    {
        if (gameManager.RunningScene == 112)//如果是城镇3
        {
            List<int> effectId = MyListPool<int>.Get();
            effectId.Add(800124);//扬尘效果
            effectId.Add(800120);
            effectId.Add(800121);
            effectId.Add(800122);
            RemoveSceneEffect(effectId);
        }
    }

    /// <summary>
    /// Sends a purchase request for the goods id and writes it to the debug log.
    /// </summary>
    public void WinGamePay(int nGoodsId)
    {
        Shark.CG_RequestBuyGoods_Ask msgReq = new Shark.CG_RequestBuyGoods_Ask();
        msgReq.GoodsId = nGoodsId;
        Shark.NetworkSystem.Instance.SendMessage(msgReq);

        LogModule.DebugLog(string.Format("QQGamePay: {0}", nGoodsId));
    }

    /// <summary>
    /// Does nothing when no AspectRatioController instance exists. Otherwise the callback replaces
    /// any one set before.
    /// </summary>
    public void RegQuitFunction(System.Action callback)
    {
        if (null != AspectRatioController.Inst)
        {
            AspectRatioController.Inst.QuitBackCall = callback;
        }
    }

    public void UnRegQuitFunction()
    {
        if (null != AspectRatioController.Inst)
        {
            AspectRatioController.Inst.QuitBackCall = null;
        }
    }

    public void OpenResLoadMsgBox(string content, bool isCancel = true)
    {
    }
}
