using UnityEngine;

/// <summary>
/// 捏脸面板：返回创角、镜头复位，以及画质设置小面板 (返回键可关闭它)
/// </summary>
public class KneadFaceUILogic : ComponentBase
{
    /// <summary>
    /// 画质设置面板打开时为真，返回键先关闭它
    /// </summary>
    public static bool IsShowingQualitySetPanel = false;

    private GameObject m_QualityPanel;
    public override void Awake()
    {
        Transform panel = transform.Find("QualitySet");
        m_QualityPanel = panel != null ? panel.gameObject : null;
        SetButton("Back", OnBackClick);
        SetButton("ResetView", OnResetViewClick);
        SetButton("QualityBtn", OnQualityClick);
        SetButton("QualitySet/Close", OnQualityCloseClick);
        for (int q = GameSettingManager.MinQuality; q <= GameSettingManager.MaxQuality; q++)
        {
            SetButton("QualitySet/Quality" + q, OnQualityChoose);
        }
    }

    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent(EEventType.Event_CloseQualitySetPanel, CloseQualityPanel);
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_CloseQualitySetPanel, CloseQualityPanel);
        CloseQualityPanel();
    }

    private void SetButton(string path, UIEventListener.VoidDelegate del)
    {
        Transform t = transform.Find(path);
        if (t != null)
        {
            UIEventListener.Get(t.gameObject).onClick = del;
        }
    }

    public void Open()
    {
        SetRootObjActive(true);
        CloseQualityPanel();
    }

    /// <summary>
    /// 返回创角界面，回到正在创建的角色位
    /// </summary>
    private void OnBackClick(GameObject go)
    {
        CloseQualityPanel();
        CEventManager.Instance.FireEvent<int>(EEventType.Event_BackCreateRoleUI, GameManager.gameManager.SelectRoleNum);
    }

    private void OnResetViewClick(GameObject go)
    {
        CEventManager.Instance.FireEvent(EEventType.Event_ResetGuaDianForRotateCamera);
    }

    private void OnQualityClick(GameObject go)
    {
        if (m_QualityPanel == null)
        {
            return;
        }
        m_QualityPanel.SetActive(true);
        IsShowingQualitySetPanel = true;
    }

    private void OnQualityCloseClick(GameObject go)
    {
        CloseQualityPanel();
    }

    /// <summary>
    /// "Quality3" saves quality 3 as the player's setting; it applies once the role screen closes.
    /// </summary>
    private void OnQualityChoose(GameObject go)
    {
        int q;
        if (int.TryParse(go.name.Substring("Quality".Length), out q))
        {
            PlayerPreferenceData.GameFrameQuality = q;
        }
        CloseQualityPanel();
    }

    public void CloseQualityPanel()
    {
        if (m_QualityPanel != null)
        {
            m_QualityPanel.SetActive(false);
        }
        IsShowingQualitySetPanel = false;
    }
}
