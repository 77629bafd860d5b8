using UnityEngine;

/// <summary>
/// A name board over a scene object. GameManager.BillSetAttr gives it the camera it faces and
/// its height by the kind of the bound object.
/// </summary>
public class BillBoard
{
    public Camera MainCarmra;

    /// <summary>
    /// The scene object the board follows.
    /// </summary>
    public GameObject m_BindObj;

    /// <summary>
    /// A board over a jump bridge is lifted like the main player's.
    /// </summary>
    public bool IsJumpBridge = false;

    /// <summary>
    /// Height above the bound object's origin.
    /// </summary>
    public float fDeltaHeight = 0.0f;
}
