/*
 * Component on one server row. Awake caches fixed child paths, so the row prefab must have Flag,
 * Name, OpenTime, Selected, RoleInfo and Face nodes. LoginUI fills the public fields and toggles
 * Selected and where the name is shown.
 */
using UnityEngine;

public class ServerItemProperty : ComponentBase
{
    public string ServerName;
    public string ServerIP;
    public int IndexNumber;
    public Tab_fwqlist m_ServerList;
    public OwnedAccount m_ownedAccountData;
    public bool IsOwnedAccountPage;

    public UISprite m_flag;
    public UILabel m_nameLabel;
    public UILabel m_openTimeLabel;
    public GameObject m_selectedGo;
    public GameObject m_roleInfoContainer;
    public UILabel m_roleNameLabel;
    public UILabel m_roleLevelLabel;
    public UILabel m_roleServerLabel;
    public GameObject m_dianFengIcon;
    public GameObject m_faceContainer;
    public UISprite m_faceIconSprite;

    private bool m_Selected;

    public bool Selected
    {
        get { return m_Selected; }
        set
        {
            m_Selected = value;
            // The highlight object follows the flag, so Awake must have run first.
            m_selectedGo.SetActive(value);
        }
    }

    public override void Awake()
    {
        Transform t = transform;
        m_flag = t.Find("Flag").GetComponent<UISprite>();
        m_nameLabel = t.Find("Name").GetComponent<UILabel>();
        m_openTimeLabel = t.Find("OpenTime").GetComponent<UILabel>();
        m_selectedGo = t.Find("Selected").gameObject;
        m_roleInfoContainer = t.Find("RoleInfo").gameObject;
        m_roleNameLabel = t.Find("RoleInfo/RoleName").GetComponent<UILabel>();
        m_roleLevelLabel = t.Find("RoleInfo/Level").GetComponent<UILabel>();
        m_roleServerLabel = t.Find("RoleInfo/ServerName").GetComponent<UILabel>();
        m_dianFengIcon = t.Find("RoleInfo/DianFeng").gameObject;
        m_faceContainer = t.Find("Face").gameObject;
        m_faceIconSprite = t.Find("Face/Icon").GetComponent<UISprite>();
    }

    public void SetServerNameInPlayerInfo(bool inPlayerInfo)
    {
        // Shows ServerName in exactly one label, the role-info label when true or the main name
        // label when false, and clears the other; ServerName must be set first.
        m_roleServerLabel.text = inPlayerInfo ? ServerName : string.Empty;
        m_nameLabel.text = inPlayerInfo ? string.Empty : ServerName;
    }
}
