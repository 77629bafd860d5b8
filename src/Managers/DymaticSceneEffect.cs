/*
 * Wraps one scene effect object, keyed by a table id, and switches it on and off. The constructor
 * records the object's original parent and hides the object. A stored show flag is applied by
 * MyUpdate. ResetBossRoot re-parents the effect under a boss model from GameManager or back to the
 * original parent.
 */
using UnityEngine;

public class DymaticSceneEffect
{
    private int m_TabId;
    private GameObject m_EffectObj;
    private Transform m_DefaultParent;
    private bool m_bShow = false;

    // Radius of the ChiJi safe zone; the safe-zone effect is scaled to it.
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

    public void SetDefaultShow(bool show)
    {
        m_bShow = show;
        MyUpdate();
    }

    public void ResetBossRoot(bool show)
    {
        if (m_EffectObj == null)
        {
            return;
        }
        int bossId = GameManager.gameManager.DymaticEffectBossId;
        Transform root = bossId != -1 ? GameManager.gameManager.GetDymaticEffectModels(bossId) : null;
        // A boss id of -1 or a null model root falls back to the parent recorded at construction.
        m_EffectObj.transform.parent = root != null ? root : m_DefaultParent;
        if (show)
        {
            MyUpdate();
        }
    }

    public void RemoveEffect()
    {
        SetDefaultShow(false);
    }

    public void UpdateChiJiEffectAnQuanQu()
    {
        if (m_EffectObj == null || m_TabId != 1000000)
        {
            return;
        }
        m_EffectObj.transform.localScale = new Vector3(AnQuanQuRadius, 1.0f, AnQuanQuRadius);
        // Example: radius 25 scales x and z to 25 and shows the effect; radius 0 flattens it and
        // hides it. This applies only to tab id 1000000.
        SetDefaultShow(AnQuanQuRadius > 0.0f);
    }

    public void MyUpdate()
    {
        if (m_EffectObj != null)
        {
            m_EffectObj.SetActive(m_bShow);
        }
    }
}
