using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Inspector-bound references of a window or row prefab. In a view these lists are written as paths
/// relative to the node, in slot order; the logic reads them by index.
/// </summary>
public class AttributeList : MonoBehaviour
{
    public List<GameObject> m_lstGameObj = new List<GameObject>();
    public List<UIButton> m_lstUIButton = new List<UIButton>();
    public List<UILabel> m_lstLabel = new List<UILabel>();
    public List<UITexture> m_lstTexture = new List<UITexture>();
}
