/*
 * Plain data holder for a billboard's camera, bound object, bridge flag and height offset.
 */
using UnityEngine;

public class BillBoard
{
    public Camera MainCarmra;
    public GameObject m_BindObj;
    public bool IsJumpBridge = false;
    public float fDeltaHeight = 0.0f;
}
