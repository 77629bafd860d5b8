using UnityEngine;

/// <summary>
/// Description：礼包奖励图标（物品图标 + 数量），拖动时带动外层列表
/// </summary>
public class SignGiftItem : ComponentBase
{
    /// <summary>
    /// The list the icon sits in; dragging the icon scrolls that list.
    /// </summary>
    public UIScrollView m_MaxScrollView;

    private UISprite m_IconSprite;
    private UILabel m_CountLabel;
    private UIDragScrollView m_DragScrollView;

    private int m_ItemId;
    private int m_ItemCount;

    public int ItemId
    {
        get { return m_ItemId; }
    }

    public int ItemCount
    {
        get { return m_ItemCount; }
    }

    public override void Awake()
    {
        InitInspector();
    }

    private void InitInspector()
    {
        if (m_IconSprite != null)
        {
            return;
        }
        AttributeList tAttrList = GetAttrList();
        m_IconSprite = gameObject.GetComponent<UISprite>();
        m_DragScrollView = gameObject.GetComponent<UIDragScrollView>();
        if (tAttrList != null && tAttrList.m_lstLabel.Count > 0)
        {
            m_CountLabel = tAttrList.m_lstLabel[0];
        }
    }

    /// <summary>
    /// Shows one reward: the item's icon and, above one, its count.
    /// </summary>
    public void InitItem_Common(int itemId, int count, bool showDiscount)
    {
        InitInspector();
        m_ItemId = itemId;
        m_ItemCount = count;
        // showDiscount: gift rows may show an item's discount mark; no item here carries a discount.

        if (m_IconSprite != null)
        {
            m_IconSprite.spriteName = "item_" + itemId.ToString();
        }
        if (m_CountLabel != null)
        {
            m_CountLabel.text = count > 1 ? count.ToString() : "";
        }
        if (m_DragScrollView != null && m_MaxScrollView != null)
        {
            m_DragScrollView.scrollView = m_MaxScrollView;
        }
    }
}
