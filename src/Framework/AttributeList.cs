/*
 * Lists filled in the editor with objects, buttons, labels and textures. Logic classes read them
 * by index, as MessageBoxLogic does in Awake.
 */
using System.Collections.Generic;
using UnityEngine;

public class AttributeList : MonoBehaviour
{
    public List<GameObject> m_lstGameObj = new List<GameObject>();
    public List<UIButton> m_lstUIButton = new List<UIButton>();
    public List<UILabel> m_lstLabel = new List<UILabel>();
    public List<UITexture> m_lstTexture = new List<UITexture>();
}
