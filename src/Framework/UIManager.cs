/*
 * Opens and closes prefab-based UIs by integer id. A static registry maps each id to its resource
 * path, optional logic type and layer. The instance records each open UI's GameObject and the
 * order in which the UIs were shown. m_CurUIId tracks the most recently shown open UI outside the
 * Tip layer, or -1. Purge runs before reads and on each Update; it drops UIs whose GameObject was
 * destroyed elsewhere, so both records stay in step with the scene.
 */
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

public class UIManager
{
    public delegate void OnOpenUIDelegate(bool bSuccess, object[] param);

    private static UIManager s_Instance;

    /// <summary>
    /// Filled once by the static constructor; Register overwrites an id that is already present.
    /// </summary>
    private static readonly Dictionary<int, UIConfig> s_Registry = new Dictionary<int, UIConfig>();

    static UIManager()
    {
        Register(UIType.LoginInterface, "UI/LoginUI", typeof(LoginUI), UILayer.Screen);
        Register(90, "UI/SelectRoleUI", typeof(SelectRoleUILogic), UILayer.Screen);
        Register(168, "UI/ConnectingUI", null, UILayer.Window);
        Register(UIType.WindowBackground, "UI/WindowBackground", null, UILayer.Window);
        Register(861, "UI/QQDaTingUI", typeof(QQDaTingUI), UILayer.Window);
        Register(UIInfo.DiaGongZhenAttr, "UI/DiaGongZhenAttr", typeof(DiaGongZhenAttr), UILayer.Window);
        Register(UIInfo.FlashDaTingUI, "UI/FlashDaTingUI", typeof(FlashDaTingUI), UILayer.Window);
        Register(UIInfo.FlashSuperVipUI, "UI/FlashSuperVipUI", typeof(FlashSuperVipUI), UILayer.Window);
        Register(UIInfo.RechargeUI, "UI/RechargeUI", null, UILayer.Window);
        Register(UIInfo.GuShenAttrSource, "UI/GuShenAttrSource", typeof(GuShenAttrSource), UILayer.Window);
        Register(75, "UI/ChatShotUI", null, UILayer.Window);
        Register(468, "UI/KneadFaceUI", null, UILayer.Window);
        Register(MessageBoxLogic.UIId, "UI/MessageBox", typeof(MessageBoxLogic), UILayer.Tip);
        Register(MessageTipLogic.UIId, "UI/MessageTip", typeof(MessageTipLogic), UILayer.Tip);
        Register(QuitUILogic.UIId, "UI/QuitUI", typeof(QuitUILogic), UILayer.Tip);
    }

    private static void Register(int id, string path, System.Type logic, UILayer layer)
    {
        s_Registry[id] = new UIConfig(path, logic, layer);
    }

    private Transform m_BaseUIRoot;
    private readonly Dictionary<int, GameObject> m_OpenUIs = new Dictionary<int, GameObject>();
    private readonly List<int> m_OpenOrder = new List<int>();

    public int m_CurUIId = -1;

    public static UIManager Instance()
    {
        if (s_Instance == null)
        {
            // Awake stores the new manager in s_Instance, which is why its result is not assigned
            // here.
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
                // Created on first use and kept across scene loads, so the UIs under it survive
                // scene changes.
                GameObject root = new GameObject("UIRoot");
                root.AddComponent<UIRoot>();
                Object.DontDestroyOnLoad(root);
                m_BaseUIRoot = root.transform;
            }
            return m_BaseUIRoot;
        }
    }

    /// <summary>
    /// Also runs for the first manager, when s_Instance is still null and nothing is copied.
    /// </summary>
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

    public void Update()
    {
        Purge();
    }

    public void Reset()
    {
        int[] ids = m_OpenOrder.ToArray();
        // Closes newest first; the ids are copied because Close edits m_OpenOrder.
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
            // The callback runs at once with the outcome, and param is passed back unchanged.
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
        mgr.m_OpenUIs.TryGetValue(uiId, out go);
        return go;
    }

    public static bool CheckIsHasTipUI()
    {
        UIManager mgr = Instance();
        mgr.Purge();
        for (int i = 0; i < mgr.m_OpenOrder.Count; i++)
        {
            if (GetLayer(mgr.m_OpenOrder[i]) == UILayer.Tip)
            {
                return true;
            }
        }
        return false;
    }

    public static void CloseAllTipUI()
    {
        Instance().CloseLayer(UILayer.Tip, -1);
    }

    public static GameObject CreateEmptyNode(GameObject parent)
    {
        GameObject node = new GameObject("PoolRoot");
        if (parent != null)
        {
            // false keeps the local values, which are then reset to zero position and unit scale
            // under the new parent.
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

    public static string GetAttrValueTxt(int value, EPropertyType type)
    {
        // Rates are in hundredths of a percent (250 → 2.5%).
        if (type == EPropertyType.PROPERTY_DAMAGEREDUCE || type == EPropertyType.PROPERTY_LIFESTEAL)
        {
            // 0.## drops trailing zeros: 200 gives "2%", and 1234 gives "12.34%".
            return (value / 100f).ToString("0.##", CultureInfo.InvariantCulture) + "%";
        }
        return value.ToString(CultureInfo.InvariantCulture);
    }

    private static UILayer GetLayer(int uiId)
    {
        UIConfig config;
        // Ids not in the registry count as Window, so they are never treated as Tips.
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
        // An open UI is reused; otherwise its prefab is loaded and copied under the root.
        if (!m_OpenUIs.TryGetValue(uiId, out go) || go == null)
        {
            GameObject template = Resources.Load(config.Path) as GameObject;
            // A missing prefab fails before any other UI is closed or any record changes.
            if (template == null)
            {
                LogModule.ErrorLog("ShowUI: no view " + config.Path);
                return false;
            }
            if (config.Layer == UILayer.Screen)
            {
                // Other Screens close only when this one is newly created; reshowing an open
                // Screen leaves the rest.
                CloseLayer(UILayer.Screen, uiId);
            }
            go = Object.Instantiate(template, BaseUIRoot);
            go.name = template.name;
            m_OpenUIs[uiId] = go;
        }
        else
        {
            go.transform.SetAsLastSibling();
        }
        // Remove then Add moves an already open id to the end, keeping each id once, newest last.
        m_OpenOrder.Remove(uiId);
        m_OpenOrder.Add(uiId);

        if (!go.activeSelf)
        {
            go.SetActive(true);
        }
        // Tips never become current, so showing or closing one does not change m_CurUIId.
        if (config.Layer != UILayer.Tip)
        {
            m_CurUIId = uiId;
        }
        if (config.Logic != null)
        {
            // Runs on every show, including reshows of an open UI.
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
        // The records are cleared before destroying, so RefreshCurrent already skips this id.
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

    private void CloseLayer(UILayer layer, int keepId)
    {
        // Copied because Close removes from m_OpenOrder; keepId -1 matches no registered id, so
        // every UI of the layer closes.
        int[] ids = m_OpenOrder.ToArray();
        for (int i = 0; i < ids.Length; i++)
        {
            if (ids[i] != keepId && GetLayer(ids[i]) == layer)
            {
                Close(ids[i]);
            }
        }
    }

    private void Purge()
    {
        bool changed = false;
        // Runs backwards so RemoveAt does not skip the next id; Unity's == null is true for
        // destroyed objects.
        for (int i = m_OpenOrder.Count - 1; i >= 0; i--)
        {
            int id = m_OpenOrder[i];
            // Relies on m_OpenUIs holding every id in m_OpenOrder, which Show and Close keep by
            // changing both together.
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
        // Newest first: with order [31, 601, 862] and 862 a Tip, the current UI is 601.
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
