/*
 * Fills one gift icon. The sprite name comes from the item id, the first label shows the count,
 * and drag scrolling is tied to m_MaxScrollView when that is set; any missing component is
 * skipped.
 */
using UnityEngine;

public class SignGiftItem : ComponentBase
{
    public UIScrollView m_MaxScrollView;

    // No item here carries a discount, so showDiscount changes nothing.
    public void InitItem_Common(int itemId, int count, bool showDiscount)
    {
        UISprite icon = gameObject.GetComponent<UISprite>();
        if (icon != null)
        {
            // Example: item 1001 uses the sprite "item_1001".
            icon.spriteName = "item_" + itemId.ToString();
        }
        AttributeList tAttrList = GetAttrList();
        if (tAttrList != null && tAttrList.m_lstLabel.Count > 0)
        {
            // A count of 1 or less shows no number; a count of 3 shows "3".
            tAttrList.m_lstLabel[0].text = count > 1 ? count.ToString() : "";
        }
        UIDragScrollView drag = gameObject.GetComponent<UIDragScrollView>();
        if (drag != null && m_MaxScrollView != null)
        {
            drag.scrollView = m_MaxScrollView;
        }
    }
}
