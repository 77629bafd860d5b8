using UnityEngine;

/// <summary>
/// A scene effect that can be shown and removed at run time by its table id (scene 112's dust
/// 800124, the ChiJi safe zone 1000000, ...). GameManager keeps them in CacheSceneEffectList.
/// </summary>
public class DymaticSceneEffect
{
    /// <summary>
    /// Table id of the ChiJi safe-zone effect.
    /// </summary>
    public const int ChiJiAnQuanQuId = 1000000;

    private int m_TabId;
    private GameObject m_EffectObj;
    private Transform m_DefaultParent;
    private bool m_bDefaultShow = false;
    private bool m_bRemoved = false;

    /// <summary>
    /// Radius of the ChiJi safe zone; the safe-zone effect is scaled to it.
    /// </summary>
    public float AnQuanQuRadius = 0.0f;

    public DymaticSceneEffect(int tabId, GameObject effectObj)
    {
        m_TabId = tabId;
        m_EffectObj = effectObj;
        if (effectObj != null)
        {
            m_DefaultParent = effectObj.transform.parent;
            effectObj.SetActive(false);
        }
    }

    public int GetTabId()
    {
        return m_TabId;
    }

    public GameObject EffectObj
    {
        get { return m_EffectObj; }
    }

    public bool IsShow
    {
        get { return m_bDefaultShow && !m_bRemoved; }
    }

    public bool IsRemoved
    {
        get { return m_bRemoved; }
    }

    public void SetDefaultShow(bool show)
    {
        m_bDefaultShow = show;
        if (show)
        {
            m_bRemoved = false;
        }
        ApplyShow();
    }

    /// <summary>
    /// The effect goes under the boss model named by GameManager.DymaticEffectBossId when that
    /// model is known, else back under its own parent.
    /// </summary>
    public void ResetBossRoot(bool show)
    {
        if (m_EffectObj == null)
        {
            return;
        }
        Transform root = null;
        int bossId = GameManager.gameManager.DymaticEffectBossId;
        if (bossId != -1)
        {
            root = GameManager.gameManager.GetDymaticEffectModels(bossId);
        }
        m_EffectObj.transform.parent = root != null ? root : m_DefaultParent;
        if (show)
        {
            ApplyShow();
        }
    }

    /// <summary>
    /// Hides the effect until it is shown again.
    /// </summary>
    public void RemoveEffect()
    {
        m_bRemoved = true;
        m_bDefaultShow = false;
        ApplyShow();
    }

    /// <summary>
    /// Shows the safe zone at its current radius.
    /// </summary>
    public void UpdateChiJiEffectAnQuanQu()
    {
        if (m_EffectObj == null || m_TabId != ChiJiAnQuanQuId)
        {
            return;
        }
        m_EffectObj.transform.localScale = new Vector3(AnQuanQuRadius, 1.0f, AnQuanQuRadius);
        SetDefaultShow(AnQuanQuRadius > 0.0f);
    }

    /// <summary>
    /// Keeps the object's active state in line with the effect's, e.g. after its object was
    /// switched by a scene script.
    /// </summary>
    public void MyUpdate()
    {
        if (m_EffectObj != null && m_EffectObj.activeSelf != IsShow)
        {
            ApplyShow();
        }
    }

    private void ApplyShow()
    {
        if (m_EffectObj != null)
        {
            m_EffectObj.SetActive(IsShow);
        }
    }
}
