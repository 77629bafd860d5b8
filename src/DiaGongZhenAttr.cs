/*
 * Shows a panel that compares the player's current GongZhen tier with the next one, both derived
 * from the inlay data's total level. Awake reads the inspector lists into the two panel fields and
 * then calls OnEnable directly, so the labels are filled as soon as the fields are set; every
 * later enable refreshes them. InitAttr turns the level into a tier id, looks up the rows for that
 * id and the next, and picks one of three layouts: no tier reached, a middle tier, or the last
 * tier with no next row.
 */
using System.Collections.Generic;
using UnityEngine;
using Shark;

public class DiaGongZhenAttr : ComponentBase
{
    /// <summary>
    /// Reads the pool on every access rather than caching it, so each refresh sees the player's
    /// current inlay data.
    /// </summary>
    private InlayData m_inlaydata
    {
        get
        {
            return GameManager.gameManager.PlayerDataPool.InlayData;
        }
    }
    GameObject m_OldAttrInfo;
    GameObject m_NewAttrInfo;
    public override void Awake()
    {
        // Must run before OnEnable, because InitAttr dereferences both panel fields and throws if
        // they are still null.
        InitInspector();
        OnEnable();
    }
    void InitInspector()
    {
        // Relies on inspector order: gos[0] is the current-tier panel, gos[1] the next-tier panel,
        // and btns[0] the close button.
        AttributeList attr = GetAttrList();
        List<GameObject> gos = attr.m_lstGameObj;
        List<UIButton> btns = attr.m_lstUIButton;
        m_OldAttrInfo = gos[0];
        m_NewAttrInfo = gos[1];
        btns[0].onClick.Add(new EventDelegate(CloseUI));
    }
    public override void OnDestroy()
    {
        m_OldAttrInfo = null;
        m_NewAttrInfo = null;
    }
    public override void OnEnable()
    {
        InitAttr();
    }
    void InitAttr()
    {
        int lv = m_inlaydata.GetGongZhenAllLevel();
        // Integer division maps each block of 100 levels to one id. For example, level 99 gives id
        // 1 and level 250 gives id 3; the next tier is always this id plus one.
        int oldAttrId = lv/100 + 1;
        FB_DiamondGongZhenAll oldAttr = FB_DiamondGongZhenAllProvider.Instance.GetDataById(oldAttrId);
        FB_DiamondGongZhenAll newAttr = FB_DiamondGongZhenAllProvider.Instance.GetDataById(oldAttrId + 1);
        UILabel oldTop = m_OldAttrInfo.transform.Find("TopLabel").GetComponent<UILabel>();
        UILabel old1 = m_OldAttrInfo.transform.Find("Attr1").GetComponent<UILabel>();
        UILabel old2 = m_OldAttrInfo.transform.Find("Attr2").GetComponent<UILabel>();
        UILabel old3 = m_OldAttrInfo.transform.Find("Attr3").GetComponent<UILabel>();
        UILabel oldReal = m_OldAttrInfo.transform.Find("RealLabel").GetComponent<UILabel>();
        UILabel newTop = m_NewAttrInfo.transform.Find("TopLabel").GetComponent<UILabel>();
        UILabel new1 = m_NewAttrInfo.transform.Find("Attr1").GetComponent<UILabel>();
        UILabel new2 = m_NewAttrInfo.transform.Find("Attr2").GetComponent<UILabel>();
        UILabel new3 = m_NewAttrInfo.transform.Find("Attr3").GetComponent<UILabel>();
        // Id 1 means the level is below 100, so no tier is reached yet. The current panel shows
        // only the raw level in a different colour, and the next-tier panel is placed at y = -180.
        if (oldAttrId == 1)
        {
            oldTop.text = StrDictionary.GetClientDictionaryString(25725);
            oldTop.color = Utils.GetColorByString("FF625B");
            old1.text = StrDictionary.GetClientDictionaryString(30110026) + "+" + lv.ToString();
            old2.gameObject.SetActive(false);
            old3.gameObject.SetActive(false);
            oldReal.gameObject.SetActive(false);
            m_NewAttrInfo.gameObject.SetActive(true);
            m_NewAttrInfo.transform.localPosition = new Vector3(-258, -180, 0);
            newTop.text = StrDictionary.GetClientDictionaryString(30110025) + "+" + newAttr.LvSum.ToString();
            // Stored values are hundredths of a percent, so a value of 350 is shown as "+3.5%".
            new1.text = StrDictionary.GetClientDictionaryString(newAttr.GetAttrIdList(0)) + "+" + (newAttr.GetAttrValueList(0)/100f).ToString() + "%";
            new2.text = StrDictionary.GetClientDictionaryString(newAttr.GetAttrIdList(1)) + "+" + (newAttr.GetAttrValueList(1)/100f).ToString() + "%";
            new3.text = StrDictionary.GetClientDictionaryString(newAttr.GetAttrIdList(2)) + "+" + (newAttr.GetAttrValueList(2)/100f).ToString() + "%";
        }
        else
        {
            // A null next row means no row exists for id + 1, so this is the last tier. Only the
            // current tier is shown, and its row is assumed to exist.
            if (newAttr == null)
            {
                oldTop.color = Utils.GetColorByString("5FFFB9");
                oldReal.gameObject.SetActive(true);
                old2.gameObject.SetActive(true);
                old3.gameObject.SetActive(true);
                // The other two branches switch the next-tier panel back on.
                m_NewAttrInfo.gameObject.SetActive(false);
                oldTop.text = StrDictionary.GetClientDictionaryString(30110025) + "+" + oldAttr.LvSum.ToString();
                old1.text = StrDictionary.GetClientDictionaryString(oldAttr.GetAttrIdList(0)) + "+" + (oldAttr.GetAttrValueList(0)/100f).ToString() + "%";
                old2.text = StrDictionary.GetClientDictionaryString(oldAttr.GetAttrIdList(1)) + "+" + (oldAttr.GetAttrValueList(1)/100f).ToString() + "%";
                old3.text = StrDictionary.GetClientDictionaryString(oldAttr.GetAttrIdList(2)) + "+" + (oldAttr.GetAttrValueList(2)/100f).ToString() + "%";
                // The real level is shown beneath the tier bonuses, for example "+250" under the
                // tier 3 values.
                oldReal.text = StrDictionary.GetClientDictionaryString(30110026) + "+" + lv.ToString();
            }
            else
            {
                oldTop.color = Utils.GetColorByString("5FFFB9");
                oldReal.gameObject.SetActive(true);
                old2.gameObject.SetActive(true);
                old3.gameObject.SetActive(true);
                oldTop.text = StrDictionary.GetClientDictionaryString(30110025) + "+" + oldAttr.LvSum.ToString();
                old1.text = StrDictionary.GetClientDictionaryString(oldAttr.GetAttrIdList(0)) + "+" + (oldAttr.GetAttrValueList(0)/100f).ToString() + "%";
                old2.text = StrDictionary.GetClientDictionaryString(oldAttr.GetAttrIdList(1)) + "+" + (oldAttr.GetAttrValueList(1)/100f).ToString() + "%";
                old3.text = StrDictionary.GetClientDictionaryString(oldAttr.GetAttrIdList(2)) + "+" + (oldAttr.GetAttrValueList(2)/100f).ToString() + "%";
                oldReal.text = StrDictionary.GetClientDictionaryString(30110026) + "+" + lv.ToString();
                m_NewAttrInfo.gameObject.SetActive(true);
                // With the extra current-tier rows visible, the next-tier panel is placed at y =
                // -260 here instead of the -180 used when no tier is reached.
                m_NewAttrInfo.transform.localPosition = new Vector3(-258, -260, 0);
                newTop.text = StrDictionary.GetClientDictionaryString(30110025) + "+" + newAttr.LvSum.ToString();
                new1.text = StrDictionary.GetClientDictionaryString(newAttr.GetAttrIdList(0)) + "+" + (newAttr.GetAttrValueList(0)/100f).ToString() + "%";
                new2.text = StrDictionary.GetClientDictionaryString(newAttr.GetAttrIdList(1)) + "+" + (newAttr.GetAttrValueList(1)/100f).ToString() + "%";
                new3.text = StrDictionary.GetClientDictionaryString(newAttr.GetAttrIdList(2)) + "+" + (newAttr.GetAttrValueList(2)/100f).ToString() + "%";
            }
        }
    }
    /// <summary>
    /// Bound to the first inspector button in InitInspector; closing goes through UIManager rather
    /// than deactivating this object directly.
    /// </summary>
    public void CloseUI()
    {
        UIManager.CloseUI(UIInfo.DiaGongZhenAttr);
    }
}
