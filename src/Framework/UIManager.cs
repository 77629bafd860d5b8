using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

/// <summary>
/// Opens and closes the UIs of the registry (id → view under Resources/UI, logic class, layer)
/// under one UI root. ShowUI loads the view synchronously, adds the logic, makes the UI current and
/// calls back with the parameters it was given.
/// </summary>
public class UIManager
{
    public delegate void OnOpenUIDelegate(bool bSuccess, object[] param);

    private static UIManager s_Instance;

    private static readonly Dictionary<int, UIConfig> s_Registry = new Dictionary<int, UIConfig>();

    // Attribute keys shown as percentages: values are in hundredths of a percent (250 → 2.5%).
    private static readonly HashSet<int> s_RateAttrKeys = new HashSet<int> { 55, 245 };

    static UIManager()
    {
        Register(new UIConfig(31, "UI/LoginUI", typeof(LoginUI), UILayer.Screen));
        Register(new UIConfig(90, "UI/SelectRoleUI", typeof(SelectRoleUILogic), UILayer.Screen));
        Register(new UIConfig(168, "UI/ConnectingUI", null, UILayer.Window));
        Register(new UIConfig(UIType.WindowBackground, "UI/WindowBackground", null, UILayer.Window));
        Register(new UIConfig(861, "UI/QQDaTingUI", typeof(QQDaTingUI), UILayer.Window));
        Register(new UIConfig(UIInfo.DiaGongZhenAttr, "UI/DiaGongZhenAttr", typeof(DiaGongZhenAttr), UILayer.Window));
        Register(new UIConfig(UIInfo.FlashDaTingUI, "UI/FlashDaTingUI", typeof(FlashDaTingUI), UILayer.Window));
        Register(new UIConfig(UIInfo.FlashSuperVipUI, "UI/FlashSuperVipUI", typeof(FlashSuperVipUI), UILayer.Window));
        Register(new UIConfig(UIInfo.RechargeUI, "UI/RechargeUI", null, UILayer.Window));
        Register(new UIConfig(UIInfo.GuShenAttrSource, "UI/GuShenAttrSource", typeof(GuShenAttrSource), UILayer.Window));
        Register(new UIConfig(75, "UI/ChatShotUI", null, UILayer.Window));
        Register(new UIConfig(468, "UI/KneadFaceUI", null, UILayer.Window));
        Register(new UIConfig(MessageBoxLogic.UIId, "UI/MessageBox", typeof(MessageBoxLogic), UILayer.Tip));
        Register(new UIConfig(MessageTipLogic.UIId, "UI/MessageTip", typeof(MessageTipLogic), UILayer.Tip));
        Register(new UIConfig(QuitUILogic.UIId, "UI/QuitUI", typeof(QuitUILogic), UILayer.Tip));
    }

    private static void Register(UIConfig config)
    {
        s_Registry[config.Id] = config;
    }

    private Transform m_BaseUIRoot;
    private readonly Dictionary<int, GameObject> m_OpenUIs = new Dictionary<int, GameObject>();
    private readonly List<int> m_OpenOrder = new List<int>();

    /// <summary>
    /// The current (last shown, still open) screen or window; tips do not count. -1 for none.
    /// </summary>
    public int m_CurUIId = -1;

    public static UIManager Instance()
    {
        if (s_Instance == null)
        {
            new UIManager().Awake();
        }
        return s_Instance;
    }

    public Transform BaseUIRoot
    {
        get
        {
            if (m_BaseUIRoot == null)
            {
                GameObject root = new GameObject("UIRoot");
                root.AddComponent<UIRoot>();
                Object.DontDestroyOnLoad(root);
                m_BaseUIRoot = root.transform;
            }
            return m_BaseUIRoot;
        }
    }

    public void Awake()
    {
        if (s_Instance != null && s_Instance != this)
        {
            // A new manager takes over the old one's root and open UIs.
            m_BaseUIRoot = s_Instance.m_BaseUIRoot;
            foreach (KeyValuePair<int, GameObject> pair in s_Instance.m_OpenUIs)
            {
                m_OpenUIs[pair.Key] = pair.Value;
            }
            m_OpenOrder.AddRange(s_Instance.m_OpenOrder);
            m_CurUIId = s_Instance.m_CurUIId;
        }
        s_Instance = this;
        Purge();
    }

    /// <summary>
    /// Forgets UIs whose objects were destroyed elsewhere.
    /// </summary>
    public void Update()
    {
        Purge();
    }

    /// <summary>
    /// Closes every open UI (back to login).
    /// </summary>
    public void Reset()
    {
        int[] ids = m_OpenOrder.ToArray();
        for (int i = ids.Length - 1; i >= 0; i--)
        {
            Close(ids[i]);
        }
        m_CurUIId = -1;
    }

    public static void ShowUI(int uiId, OnOpenUIDelegate callback = null, params object[] param)
    {
        bool ok = Instance().Show(uiId);
        if (callback != null)
        {
            callback(ok, param);
        }
    }

    public static void CloseUI(int uiId)
    {
        Instance().Close(uiId);
    }

    public static GameObject GetUIByUIInfo(int uiId)
    {
        UIManager mgr = Instance();
        mgr.Purge();
        GameObject go;
        if (mgr.m_OpenUIs.TryGetValue(uiId, out go) && go != null)
        {
            return go;
        }
        return null;
    }

    public static bool CheckIsHasTipUI()
    {
        UIManager mgr = Instance();
        mgr.Purge();
        for (int i = 0; i < mgr.m_OpenOrder.Count; i++)
        {
            int id = mgr.m_OpenOrder[i];
            if (GetLayer(id) == UILayer.Tip && mgr.m_OpenUIs[id] != null)
            {
                return true;
            }
        }
        return false;
    }

    public static void CloseAllTipUI()
    {
        UIManager mgr = Instance();
        int[] ids = mgr.m_OpenOrder.ToArray();
        for (int i = 0; i < ids.Length; i++)
        {
            if (GetLayer(ids[i]) == UILayer.Tip)
            {
                mgr.Close(ids[i]);
            }
        }
    }

    /// <summary>
    /// An empty child node of parent (used as a pool root for NGUITools.GetChild/HideChildren).
    /// </summary>
    public static GameObject CreateEmptyNode(GameObject parent)
    {
        GameObject node = new GameObject("PoolRoot");
        if (parent != null)
        {
            node.transform.SetParent(parent.transform, false);
        }
        node.transform.localPosition = Vector3.zero;
        node.transform.localScale = Vector3.one;
        return node;
    }

    public static void SetLabel(UILabel label, string text)
    {
        if (label != null && label.text != text)
        {
            label.text = text;
        }
    }

    public static void SetSprite(UISprite sprite, string spriteName)
    {
        UIChecker.SetSprite(sprite, spriteName);
    }

    /// <summary>
    /// An attribute value as shown: rate keys as a percentage of hundredths, others as the number.
    /// </summary>
    public static string GetAttrValueTxt(int value, EPropertyType type)
    {
        if (s_RateAttrKeys.Contains((int)type))
        {
            return (value / 100f).ToString("0.##", CultureInfo.InvariantCulture) + "%";
        }
        return value.ToString(CultureInfo.InvariantCulture);
    }

    private static UILayer GetLayer(int uiId)
    {
        UIConfig config;
        return s_Registry.TryGetValue(uiId, out config) ? config.Layer : UILayer.Window;
    }

    private bool Show(int uiId)
    {
        Purge();
        UIConfig config;
        if (!s_Registry.TryGetValue(uiId, out config))
        {
            LogModule.ErrorLog("ShowUI: unknown UI " + uiId);
            return false;
        }

        GameObject go;
        if (!m_OpenUIs.TryGetValue(uiId, out go) || go == null)
        {
            GameObject template = Resources.Load(config.Path) as GameObject;
            if (template == null)
            {
                LogModule.ErrorLog("ShowUI: no view " + config.Path);
                return false;
            }
            if (config.Layer == UILayer.Screen)
            {
                CloseOtherScreens(uiId);
            }
            go = Object.Instantiate(template, BaseUIRoot) as GameObject;
            go.name = template.name;
            m_OpenUIs[uiId] = go;
            m_OpenOrder.Remove(uiId);
            m_OpenOrder.Add(uiId);
        }
        else
        {
            m_OpenOrder.Remove(uiId);
            m_OpenOrder.Add(uiId);
            go.transform.SetAsLastSibling();
        }

        if (!go.activeSelf)
        {
            go.SetActive(true);
        }
        if (config.Layer != UILayer.Tip)
        {
            m_CurUIId = uiId;
        }
        if (config.Logic != null)
        {
            ComponentFactory.Inst.CheckAndCreateComponent(config.Logic, go);
        }
        return true;
    }

    private void Close(int uiId)
    {
        GameObject go;
        if (!m_OpenUIs.TryGetValue(uiId, out go))
        {
            return;
        }
        m_OpenUIs.Remove(uiId);
        m_OpenOrder.Remove(uiId);
        RefreshCurrent();
        if (go != null)
        {
            // Logic first (OnDestroy now, in a known order), then the objects.
            ComponentFactory.Inst.DestroyChildren<ComponentBase>(go);
            Object.Destroy(go);
        }
    }

    private void CloseOtherScreens(int uiId)
    {
        int[] ids = m_OpenOrder.ToArray();
        for (int i = 0; i < ids.Length; i++)
        {
            if (ids[i] != uiId && GetLayer(ids[i]) == UILayer.Screen)
            {
                Close(ids[i]);
            }
        }
    }

    private void Purge()
    {
        bool changed = false;
        for (int i = m_OpenOrder.Count - 1; i >= 0; i--)
        {
            int id = m_OpenOrder[i];
            if (m_OpenUIs[id] == null)
            {
                m_OpenUIs.Remove(id);
                m_OpenOrder.RemoveAt(i);
                changed = true;
            }
        }
        if (changed)
        {
            RefreshCurrent();
        }
    }

    private void RefreshCurrent()
    {
        m_CurUIId = -1;
        for (int i = m_OpenOrder.Count - 1; i >= 0; i--)
        {
            if (GetLayer(m_OpenOrder[i]) != UILayer.Tip)
            {
                m_CurUIId = m_OpenOrder[i];
                return;
            }
        }
    }
}
