/*
 * Wires the buttons of a panel that has a hidden quality sub-panel. Back and reset-view fire
 * events, the quality button shows the sub-panel, and each level button saves its level and hides
 * the sub-panel. The static flag mirrors whether the sub-panel is shown. Every path that hides it,
 * including the close event and disabling, also clears that flag.
 */
using UnityEngine;

public class KneadFaceUILogic : ComponentBase
{
    public static bool IsShowingQualitySetPanel = false;

    private GameObject m_QualityPanel;

    public override void Awake()
    {
        Transform panel = transform.Find("QualitySet");
        m_QualityPanel = panel != null ? panel.gameObject : null;
        SetButton("Back", OnBackClick);
        SetButton("ResetView", OnResetViewClick);
        SetButton("QualityBtn", OnQualityClick);
        SetButton("QualitySet/Close", go => CloseQualityPanel());
        // One button is wired per level from MinQuality to MaxQuality, each named
        // QualitySet/Quality<level>. OnQualityChoose reads the level back from that name.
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
        // Disabling also hides the sub-panel, so the static flag is not left true while this panel
        // is off.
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

    // Saved only; it applies once the role screen closes.
    private void OnQualityChoose(GameObject go)
    {
        int q;
        // Takes the text after the "Quality" prefix, so Quality3 gives 3. A name whose rest does
        // not parse saves nothing, but the sub-panel still closes.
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
